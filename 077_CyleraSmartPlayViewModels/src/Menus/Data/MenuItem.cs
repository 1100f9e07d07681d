/*
 * Defines the data objects that make up a course menu: a named base item, items that carry a tap
 * callback, a header with sponsor and course-change details, reservation and latest-order
 * summaries, and product groups. ActionMenuItem keeps the callback it is given, and PressAction
 * runs it only when it is not null, so each tappable subclass forwards taps through that one
 * method. MenuItemGroup can also forward image loading to a callback supplied at construction,
 * handing itself over so the callback knows which group to load for.
 */
using Cylera.Smart.Play.ViewModels.Utils;
using System;
using System.Threading.Tasks;

namespace Cylera.Smart.Play.ViewModels.Menus.Data
{
    public abstract class MenuItem
    {
        public string Name { get; set; }

        public MenuItem() { }
        public MenuItem(string name)
        {
            Name = name;
        }
    }

    public abstract class ActionMenuItem : MenuItem
    {
        public Action Action { get; }
        public ActionMenuItem(string name, Action action) : base(name)
        {
            Action = action;
        }
        public void PressAction()
        {
            Action?.Invoke();
        }
    }

    public class MenuHeaderItem : MenuItem
    {
        public string MainTitle { get; set; }
        public string DescriptionText { get; set; }
        public string SponsorImageUrl { get; set; }
        public NotAtThisCourseItem NotAtThisCourseItem { get; set; }
        public bool ShowSponsor { get; set; }

        public MenuHeaderItem() { }
        public MenuHeaderItem(
            string courseName,
            string title,
            string description,
            string imageUrl,
            NotAtThisCourseItem notAtThisCourseItem
            ) : base(courseName)
        {
            MainTitle = title;
            DescriptionText = description;
            NotAtThisCourseItem = notAtThisCourseItem;
            SponsorImageUrl = imageUrl;
            // The sponsor is shown only when the URL has a non-whitespace character; null, empty
            // or "  " hide it.
            ShowSponsor = !string.IsNullOrWhiteSpace(imageUrl);
        }
    }

    public class MenuReservationItem : MenuItem
    {
        public string Title { get; set; } = CommonText.LandingPageUpcomingReservationsTitleText;
        public string EmptyText { get; set;} = CommonText.LandingPageUpcomingReservationsEmptyText;

        /// <summary>
        /// Starts true; a caller must set it to false for the empty case.
        /// </summary>
        public bool HasReservations { get; set; } = true;
    }

    public class MenuLatestOrderItem : ActionMenuItem
    {
        /// <summary>
        /// The status is kept in the base Name, so setting Name also changes Status.
        /// </summary>
        public string Status => Name;
        public string OrderNumber { get; set; }
        public string ViewOrderText { get; set; }

        public MenuLatestOrderItem(string orderNumber, string status, string viewOrderText, Action viewOrderAction) : base(status, viewOrderAction)
        {
            OrderNumber = orderNumber;
            ViewOrderText = viewOrderText;
        }
    }

    public class MenuItemGroup : ActionMenuItem
    {
        /// <summary>
        /// Callback used by LoadImage; it receives this group, a completion callback and a
        /// backup-image callback. It stays null unless it is given to the first constructor.
        /// </summary>
        private readonly Action<MenuItemGroup, Action<System.Threading.Tasks.TaskCompletionSource<bool>, string>, Action> _loadImageAction;
        public string Id { get; set; }
        public bool Selected { get; set; }
        public bool IsLeft { get; set; }
        public bool IsLast { get; set; }
        /// <summary>
        /// Set only by the first constructor; groups built with the second constructor always have
        /// null.
        /// </summary>
        public int? FacilityId { get; }
        /// <summary>
        /// Drawable name of the group's icon and file name of its background image.
        /// </summary>
        public string ImageIcon { get; set; }
        public string ImageBackground { get; set; }
        public bool HasItems { get; set; }
        public bool HasPackages { get; set; }

        public MenuItemGroup(string id, string name, Action productGroupAction, bool isLeft, bool selected = false, int? facilityId = null,
            Action<MenuItemGroup, Action<System.Threading.Tasks.TaskCompletionSource<bool>, string>, Action> loadImageAction = null) : base(name, productGroupAction)
        {
            _loadImageAction = loadImageAction;
            Id = id;
            Selected = selected;
            IsLeft = isLeft;
            FacilityId = facilityId;
        }

        /// <summary>
        /// Leaves the image-loading callback and FacilityId null, so LoadImage on such a group does
        /// nothing.
        /// </summary>
        public MenuItemGroup(string id, string name, string imageIcon, string imageBackground, Action productGroupAction, bool hasItems, bool hasPackages, bool selected) : base(name, productGroupAction)
        {
            Id = id;
            ImageIcon = imageIcon;
            ImageBackground = imageBackground;
            HasItems = hasItems;
            HasPackages = hasPackages;
            Selected = selected;
        }

        public void TouchProductGroup()
        {
            PressAction();
        }

        /// <summary>
        /// Passes both callbacks, with this group, to the loader given at construction; without a
        /// loader nothing runs and neither callback is called.
        /// </summary>
        public void LoadImage(Action<TaskCompletionSource<bool>, string> loadImageAction, Action loadBackupImageAction)
        {
            _loadImageAction?.Invoke(this, loadImageAction, loadBackupImageAction);
        }
    }

    public class NotAtThisCourseItem
    {
        public string Text { get; set; }
        public Action FindDifferentCourseAction { get; set; }

        public NotAtThisCourseItem(string text, Action viewMoreCourseAction)
        {
            Text = text;
            FindDifferentCourseAction = viewMoreCourseAction;
        }
        /// <summary>
        /// Runs the change-course callback if one is set; the property is public, so it can be
        /// replaced after construction.
        /// </summary>
        public void TouchLandingPageItem()
        {
            FindDifferentCourseAction?.Invoke();
        }
    }
}
