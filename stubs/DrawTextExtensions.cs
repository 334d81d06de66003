// SixLabors.ImageSharp.Drawing 的替身，只有 DrawText
using SixLabors.Fonts;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;

namespace SixLabors.ImageSharp.Drawing.Processing
{
    internal static class DrawTextExtensions
    {
        /// <summary>
        /// ImageSharp.Drawing antialiases text edges by default, but this stub does not: it blends
        /// the colour, at its own alpha, only into whole pixels whose centres fall inside the
        /// outline, and it cuts each curve into five straight segments.
        /// </summary>
        public static IImageProcessingContext DrawText(this IImageProcessingContext source, string text, Font font, Color color, PointF location)
        {
            var outline = new Outline();
            TextRenderer.RenderTextTo(outline, text, new TextOptions(font) { Origin = location });
            var brush = color.ToPixel<RgbaVector>().ToVector4();
            var alpha = brush.W;
            brush.W = 1;
            return source.ProcessPixelRowsAsVector4((row, point) =>
            {
                var y = point.Y + 0.5f;
                var crossings = outline.Edges.Where(e => (e.A.Y <= y) != (e.B.Y <= y))
                    .Select(e => e.A.X + (y - e.A.Y) / (e.B.Y - e.A.Y) * (e.B.X - e.A.X) - 0.5f - point.X).OrderBy(x => x).ToList();
                for (var i = 0; i + 1 < crossings.Count; i += 2)
                {
                    for (var x = Math.Max(0, (int)MathF.Ceiling(crossings[i])); x < Math.Min(row.Length, crossings[i + 1]); x++)
                    {
                        row[x] = Vector4.Lerp(row[x], brush, alpha);
                    }
                }
            });
        }

        private class Outline : IGlyphRenderer
        {
            public readonly List<(Vector2 A, Vector2 B)> Edges = new();
            private Vector2 current, start;

            public void MoveTo(Vector2 point) => start = current = point;

            public void LineTo(Vector2 point)
            {
                Edges.Add((current, point));
                current = point;
            }

            public void QuadraticBezierTo(Vector2 control, Vector2 point) => CubicBezierTo(current + (control - current) * 2 / 3, point + (control - point) * 2 / 3, point);

            public void CubicBezierTo(Vector2 control1, Vector2 control2, Vector2 point)
            {
                var from = current;
                for (var i = 1; i <= 5; i++)
                {
                    var t = i / 5f;
                    var u = 1 - t;
                    LineTo(u * u * u * from + 3 * t * u * (u * control1 + t * control2) + t * t * t * point);
                }
            }

            public void EndFigure() => LineTo(start);

            public bool BeginGlyph(in FontRectangle bounds, in GlyphRendererParameters parameters) => true;
            public void BeginFigure() { }
            public void EndGlyph() { }
            public void BeginText(in FontRectangle bounds) { }
            public void EndText() { }
            public TextDecorations EnabledDecorations() => default;
            public void SetDecoration(TextDecorations decorations, Vector2 start, Vector2 end, float thickness) { }
        }
    }
}
