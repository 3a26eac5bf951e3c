// A stand-in for the host trading platform, written here from what src/ calls: not the host itself.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Tools;
using NinjaTrader.NinjaScript.Indicators;

namespace NinjaTrader.NinjaScript.DrawingTools
{
	/// <summary>
	/// A drawing object, kept by the script under its tag, holding what the Draw call gave: bars
	/// ago turned into absolute bars, times, prices, series, brushes and text. The chart that
	/// would render it is the host's, and is not here.
	/// </summary>
	public class DrawingTool
	{
		public readonly string Kind, Tag;
		public readonly List<int> Bars = new List<int>();
		public readonly List<DateTime> Times = new List<DateTime>();
		public readonly List<double> Prices = new List<double>();
		public readonly List<ISeries<double>> Series = new List<ISeries<double>>();
		public readonly List<Brush> Brushes = new List<Brush>();
		public string Text;
		public SimpleFont Font;
		public DashStyleHelper DashStyle;
		public int Width, Opacity;

		public DrawingTool(string kind, string tag)
		{
			Kind = kind;
			Tag = tag;
		}
	}

	public static class Draw
	{
		/// <summary>Keeps the object under its tag, in place of any object drawn before under it.</summary>
		private static DrawingTool Keep(Indicator owner, DrawingTool tool)
		{
			owner.DrawObjects[tool.Tag] = tool;
			return tool;
		}

		private static DrawingTool AtBar(Indicator owner, string kind, string tag, int barsAgo, double y, Brush brush)
		{
			return Keep(owner, new DrawingTool(kind, tag) { Bars = { owner.CurrentBar - barsAgo }, Prices = { y }, Brushes = { brush } });
		}

		private static DrawingTool Between(Indicator owner, string kind, string tag, DateTime startTime, double startY, DateTime endTime, double endY, Brush brush, DashStyleHelper dashStyle, int width)
		{
			return Keep(owner, new DrawingTool(kind, tag) { Times = { startTime, endTime }, Prices = { startY, endY }, Brushes = { brush }, DashStyle = dashStyle, Width = width });
		}

		public static DrawingTool VerticalLine(Indicator owner, string tag, int barsAgo, Brush brush, DashStyleHelper dashStyle, int width)
		{
			return Keep(owner, new DrawingTool("VerticalLine", tag) { Bars = { owner.CurrentBar - barsAgo }, Brushes = { brush }, DashStyle = dashStyle, Width = width });
		}

		/// <summary>
		/// The isAutoScale argument is ignored in this stub, here and in ArrowDown, TriangleUp,
		/// TriangleDown and Square. In NinjaTrader it decides whether the chart's price scale takes
		/// the object in.
		/// </summary>
		public static DrawingTool ArrowUp(Indicator owner, string tag, bool isAutoScale, int barsAgo, double y, Brush brush)
		{
			return AtBar(owner, "ArrowUp", tag, barsAgo, y, brush);
		}

		public static DrawingTool ArrowDown(Indicator owner, string tag, bool isAutoScale, int barsAgo, double y, Brush brush)
		{
			return AtBar(owner, "ArrowDown", tag, barsAgo, y, brush);
		}

		public static DrawingTool TriangleUp(Indicator owner, string tag, bool isAutoScale, int barsAgo, double y, Brush brush)
		{
			return AtBar(owner, "TriangleUp", tag, barsAgo, y, brush);
		}

		public static DrawingTool TriangleDown(Indicator owner, string tag, bool isAutoScale, int barsAgo, double y, Brush brush)
		{
			return AtBar(owner, "TriangleDown", tag, barsAgo, y, brush);
		}

		/// <summary>
		/// drawOnPricePanel is ignored here and in Ellipse. NinjaTrader uses it to choose the panel
		/// the shape is drawn on.
		/// </summary>
		public static DrawingTool Square(Indicator owner, string tag, bool isAutoScale, int barsAgo, double y, Brush brush, bool drawOnPricePanel)
		{
			return AtBar(owner, "Square", tag, barsAgo, y, brush);
		}

		/// <summary>The shaded area between two series from one time to another.</summary>
		public static DrawingTool Region(Indicator owner, string tag, DateTime startTime, DateTime endTime, ISeries<double> series1, ISeries<double> series2, Brush outlineBrush, Brush areaBrush, int areaOpacity)
		{
			return Keep(owner, new DrawingTool("Region", tag) { Times = { startTime, endTime }, Series = { series1, series2 }, Brushes = { outlineBrush, areaBrush }, Opacity = areaOpacity });
		}

		/// <summary>The shaded area between two series from one bar to another.</summary>
		public static DrawingTool Region(Indicator owner, string tag, int startBarsAgo, int endBarsAgo, ISeries<double> series1, ISeries<double> series2, Brush outlineBrush, Brush areaBrush, int areaOpacity, int displacement)
		{
			// The displacement argument is ignored in this stub, whereas NinjaTrader shifts the
			// region by that many bars.
			return Keep(owner, new DrawingTool("Region", tag) { Bars = { owner.CurrentBar - startBarsAgo, owner.CurrentBar - endBarsAgo }, Series = { series1, series2 }, Brushes = { outlineBrush, areaBrush }, Opacity = areaOpacity });
		}

		public static DrawingTool HorizontalLine(Indicator owner, string tag, double y, Brush brush, DashStyleHelper dashStyle, int width)
		{
			return HorizontalLine(owner, tag, true, y, brush, dashStyle, width);
		}

		public static DrawingTool HorizontalLine(Indicator owner, string tag, bool isAutoScale, double y, Brush brush, DashStyleHelper dashStyle, int width)
		{
			return Keep(owner, new DrawingTool("HorizontalLine", tag) { Prices = { y }, Brushes = { brush }, DashStyle = dashStyle, Width = width });
		}

		public static DrawingTool Text(Indicator owner, string tag, bool isAutoScale, string text, int barsAgo, double y, int yPixelOffset, Brush textBrush, SimpleFont font, TextAlignment alignment, Brush outlineBrush, Brush areaBrush, int areaOpacity)
		{
			// yPixelOffset and alignment are ignored here, while NinjaTrader moves the text by
			// that many pixels and aligns it as given.
			return Keep(owner, new DrawingTool("Text", tag) { Text = text, Font = font, Bars = { owner.CurrentBar - barsAgo }, Prices = { y }, Brushes = { textBrush, outlineBrush, areaBrush }, Opacity = areaOpacity });
		}

		public static DrawingTool Ray(Indicator owner, string tag, DateTime startTime, double startY, DateTime endTime, double endY, Brush brush, DashStyleHelper dashStyle, int width)
		{
			return Between(owner, "Ray", tag, startTime, startY, endTime, endY, brush, dashStyle, width);
		}

		public static DrawingTool Line(Indicator owner, string tag, bool isAutoScale, DateTime startTime, double startY, DateTime endTime, double endY, Brush brush, DashStyleHelper dashStyle, int width)
		{
			return Between(owner, "Line", tag, startTime, startY, endTime, endY, brush, dashStyle, width);
		}

		public static DrawingTool Ellipse(Indicator owner, string tag, int startBarsAgo, double startY, int endBarsAgo, double endY, Brush brush, bool drawOnPricePanel)
		{
			return Keep(owner, new DrawingTool("Ellipse", tag) { Bars = { owner.CurrentBar - startBarsAgo, owner.CurrentBar - endBarsAgo }, Prices = { startY, endY }, Brushes = { brush } });
		}
	}
}
