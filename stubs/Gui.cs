// A stand-in for the host trading platform, written here from what src/ calls: not the host itself.
using System;
using System.Windows.Media;

namespace NinjaTrader.Gui
{
	public enum DashStyleHelper { Solid, Dash, DashDot, DashDotDot }

	public enum PlotStyle { Line, Hash }

	public class Stroke
	{
		public Brush Brush;
		public DashStyleHelper DashStyleHelper;
		public float Width;

		public Stroke(Brush brush, DashStyleHelper dashStyleHelper, float width)
		{
			Brush = brush;
			DashStyleHelper = dashStyleHelper;
			Width = width;
		}
	}

	public class Plot
	{
		public string Name;
		public PlotStyle PlotStyle;
		public Brush Brush;
		public DashStyleHelper DashStyleHelper;
		public float Width;

		public Plot(Stroke stroke, PlotStyle plotStyle, string name)
		{
			Brush = stroke.Brush;
			DashStyleHelper = stroke.DashStyleHelper;
			Width = stroke.Width;
			PlotStyle = plotStyle;
			Name = name;
		}
	}

	/// <summary>The string form in which a brush is saved with the workspace.</summary>
	public static class Serialize
	{
		public static string BrushToString(Brush brush)
		{
			return new BrushConverter().ConvertToInvariantString(brush);
		}

		public static Brush StringToBrush(string value)
		{
			return (Brush)new BrushConverter().ConvertFromInvariantString(value);
		}
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class PropertyEditorAttribute : Attribute
	{
		public string EditorTypeName;
		public string Filter { get; set; }

		public PropertyEditorAttribute(string editorTypeName)
		{
			EditorTypeName = editorTypeName;
		}
	}
}

namespace NinjaTrader.Gui.Tools
{
	public class SimpleFont
	{
		public string Family;
		public double Size { get; set; }
		public bool Bold { get; set; }

		public SimpleFont(string family, double size)
		{
			Family = family;
			Size = size;
		}
	}
}

namespace NinjaTrader.Gui.Chart
{
	public enum ScaleJustification { Right }
}

namespace NinjaTrader.Data
{
	public enum BarsPeriodType { Minute }
}

namespace NinjaTrader.Custom
{
	/// <summary>The resource type that the Display attributes name. The file reads nothing from it.</summary>
	public class Resource
	{
	}
}

namespace NinjaTrader.Cbi
{
	public class Instrument
	{
		public readonly MasterInstrument MasterInstrument = new MasterInstrument();
	}

	public class MasterInstrument
	{
		/// <summary>The instrument's tick; the host gives it, and a try may set it.</summary>
		public double TickSize = 0.01;

		/// <summary>The price rounded down to a whole tick: 90.48044 gives 90.25 at tick 0.25.</summary>
		public double RoundDownToTickSize(double price)
		{
			// The small addition keeps a price that lies on a tick there, whatever the binary
			// fraction of the division gives.
			return Math.Floor(price / TickSize + 1e-9) * TickSize;
		}
	}
}
