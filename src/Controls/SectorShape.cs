/*
 * Draws one pie slice from five double properties. DefiningGeometry builds the outline whenever
 * WPF asks for it: a full ellipse at 360 degrees or more, otherwise a closed figure from the
 * centre out to the rim and along a clockwise arc. PointAt turns those angles into points on the
 * rim.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace TaskOrganizer.Controls
{
    /// <summary>
    /// A pie slice around (CentreX, CentreY): from Rotation to Rotation + Angle degrees, clockwise
    /// from the top.
    /// </summary>
    public class SectorShape : Shape
    {
        public static readonly DependencyProperty CentreXProperty = Register(nameof(CentreX));
        public static readonly DependencyProperty CentreYProperty = Register(nameof(CentreY));
        public static readonly DependencyProperty RadiusProperty = Register(nameof(Radius));
        public static readonly DependencyProperty AngleProperty = Register(nameof(Angle));
        public static readonly DependencyProperty RotationProperty = Register(nameof(Rotation));

        public double CentreX { get { return (double)GetValue(CentreXProperty); } set { SetValue(CentreXProperty, value); } }
        public double CentreY { get { return (double)GetValue(CentreYProperty); } set { SetValue(CentreYProperty, value); } }
        public double Radius { get { return (double)GetValue(RadiusProperty); } set { SetValue(RadiusProperty, value); } }
        public double Angle { get { return (double)GetValue(AngleProperty); } set { SetValue(AngleProperty, value); } }
        public double Rotation { get { return (double)GetValue(RotationProperty); } set { SetValue(RotationProperty, value); } }

        /// <summary>
        /// All five properties default to 0, so the slice is empty until they are set; the flags
        /// make any change rebuild the geometry and redraw it.
        /// </summary>
        private static DependencyProperty Register(string name)
        {
            return DependencyProperty.Register(name, typeof(double), typeof(SectorShape),
                new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.AffectsMeasure));
        }

        protected override Geometry DefiningGeometry
        {
            get
            {
                Point centre = new Point(CentreX, CentreY);
                // A single area takes the whole circle, which an arc cannot draw.
                if (Angle >= 360)
                    return new EllipseGeometry(centre, Radius, Radius);

                StreamGeometry geometry = new StreamGeometry();
                using (StreamGeometryContext context = geometry.Open())
                {
                    // The figure is filled and closed, so the edge from the arc's end back to the
                    // centre is drawn without another segment.
                    context.BeginFigure(centre, true, true);
                    context.LineTo(PointAt(Rotation), true, true);
                    // Past 180 degrees the large-arc flag picks the long way round; for Angle 270
                    // without it, the slice would span only 90 degrees.
                    context.ArcTo(PointAt(Rotation + Angle), new Size(Radius, Radius), 0, Angle > 180, SweepDirection.Clockwise, true, true);
                }
                geometry.Freeze();
                return geometry;
            }
        }

        /// <summary>The point on the rim at the given degrees clockwise from the top.</summary>
        private Point PointAt(double degrees)
        {
            double radians = Math.PI * degrees / 180;
            // Screen y grows downward, hence minus cosine: 0 degrees gives (CentreX, CentreY -
            // Radius), the top, and 90 gives (CentreX + Radius, CentreY), the right.
            return new Point(CentreX + Math.Sin(radians) * Radius, CentreY - Math.Cos(radians) * Radius);
        }
    }
}
