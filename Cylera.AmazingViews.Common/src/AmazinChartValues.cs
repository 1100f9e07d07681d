namespace Cylera.AmazingViews.Common
{
    /// <summary>
    /// The shares of a round's holes by score (each in percent) and the angles at which the score
    /// chart starts and turns, in the order the chart draws them.
    /// </summary>
    public class AmazinChartValues
    {
        public AmazinChartValues(float percOther, float percDouble, float percBogey, float percPar, float percBirdie, float percEagle, float rotationAngle, float startAngle)
        {
            PercOther = percOther;
            PercDouble = percDouble;
            PercBogey = percBogey;
            PercPar = percPar;
            PercBirdie = percBirdie;
            PercEagle = percEagle;
            RotationAngle = rotationAngle;
            StartAngle = startAngle;
        }

        public float PercOther { get; }
        public float PercDouble { get; }
        public float PercBogey { get; }
        public float PercPar { get; }
        public float PercBirdie { get; }
        public float PercEagle { get; }
        public float RotationAngle { get; }
        public float StartAngle { get; }
    }
}
