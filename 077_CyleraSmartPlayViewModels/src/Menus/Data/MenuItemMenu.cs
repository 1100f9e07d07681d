/*
 * Menu entry that adds a color to the base MenuItem name. The parameterless constructor leaves
 * Color at its default.
 */
using System.Drawing;

namespace Cylera.Smart.Play.ViewModels.Menus.Data
{
    public class MenuItemMenu : MenuItem
    {
        public Color Color { get; set; }
        public MenuItemMenu(){}
        public MenuItemMenu(string name, Color color) : base(name)
        {
            Color = color;
        }
    }
}
