// A stand-in for the host trading platform, written here from what src/ calls: not the host itself.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript.DrawingTools;

namespace NinjaTrader.NinjaScript.Indicators
{
	/// <summary>
	/// What an indicator script inherits from the host, and the host's part: SetState, AddBar and
	/// UpdateBar, which the host calls to load the script and feed it bars.
	/// </summary>
	public partial class Indicator
	{
		private readonly List<Bars> barsArray = new List<Bars> { new Bars() };
		private readonly Series<Brush> backBrushes;
		private int completedState = -1;

		public Indicator()
		{
			backBrushes = new Series<Brush>(barsArray[0]);
			BarBrushes = new Series<Brush>(barsArray[0]);
			CandleOutlineBrushes = new Series<Brush>(barsArray[0]);
		}

		#region Settings
		public string Description { get; set; }
		public string Name { get; set; }
		public Calculate Calculate { get; set; }
		public bool IsOverlay { get; set; }
		public bool DisplayInDataBox { get; set; }
		public bool DrawOnPricePanel { get; set; }
		public bool PaintPriceMarkers { get; set; }
		public ScaleJustification ScaleJustification { get; set; }
		public bool ArePlotsConfigurable { get; set; }
		public bool IsAutoScale { get; set; }
		public bool IsSuspendedWhileInactive { get; set; }
		#endregion

		public State State { get; private set; }
		public readonly List<Plot> Plots = new List<Plot>();
		public readonly List<Series<double>> Values = new List<Series<double>>();
		public readonly List<Series<Brush>> PlotBrushes = new List<Series<Brush>>();
		public readonly Series<Brush> BarBrushes, CandleOutlineBrushes;
		public readonly Dictionary<string, DrawingTool> DrawObjects = new Dictionary<string, DrawingTool>();
		public readonly Instrument Instrument = new Instrument();
		/// <summary>The sound device: the paths the script asked to play, in order.</summary>
		public readonly List<string> SoundsPlayed = new List<string>();

		public int BarsInProgress { get; private set; }
		public bool IsFirstTickOfBar { get; private set; }
		public int CurrentBar { get { return barsArray[BarsInProgress].CurrentBar; } }
		public int[] CurrentBars { get { return barsArray.Select(b => b.CurrentBar).ToArray(); } }
		public double TickSize { get { return Instrument.MasterInstrument.TickSize; } }

		public ISeries<double> Open { get { return barsArray[BarsInProgress].Open; } }
		public ISeries<double> High { get { return barsArray[BarsInProgress].High; } }
		public ISeries<double> Low { get { return barsArray[BarsInProgress].Low; } }
		public ISeries<double> Close { get { return barsArray[BarsInProgress].Close; } }
		public ISeries<DateTime> Time { get { return barsArray[BarsInProgress].Time; } }

		public Brush BarBrush
		{
			get { return BarBrushes[0]; }
			set { BarBrushes[0] = value; }
		}

		public Brush BackBrush
		{
			get { return backBrushes[0]; }
			set { backBrushes[0] = value; }
		}

		protected virtual void OnStateChange()
		{
		}

		protected virtual void OnBarUpdate()
		{
		}

		protected void AddPlot(Stroke stroke, PlotStyle plotStyle, string name)
		{
			Plots.Add(new Plot(stroke, plotStyle, name));
			Values.Add(new Series<double>(barsArray[0]));
			PlotBrushes.Add(new Series<Brush>(barsArray[0]));
		}

		/// <summary>Adds a bars series, which becomes BarsInProgress 1 for the first call.</summary>
		protected void AddDataSeries(BarsPeriodType barsPeriodType, int value)
		{
			barsArray.Add(new Bars());
		}

		protected void PlaySound(string path)
		{
			SoundsPlayed.Add(path);
		}

		/// <summary>The licence server. This stand-in refuses every licence.</summary>
		protected void VendorLicense(string company, string product, string website, string email, object options)
		{
			throw new UnauthorizedAccessException("The licence server refused the licence for " + product + " of " + company + ".");
		}

		#region The host's part
		/// <summary>
		/// Moves the script to the next state and runs OnStateChange. States come in order, each
		/// only after the one before it ended without an error; a script whose OnStateChange threw
		/// goes no further.
		/// </summary>
		public void SetState(State state)
		{
			if ((int)state != completedState + 1)
				throw new InvalidOperationException("State " + state + " cannot follow " + (completedState < 0 ? "the start" : ((State)completedState).ToString()) + ".");
			State = state;
			OnStateChange();
			completedState = (int)state;
		}

		/// <summary>Adds a bar to bars series n, makes it that series' current bar and runs OnBarUpdate.</summary>
		public void AddBar(int series, DateTime time, double open, double high, double low, double close)
		{
			if (completedState != (int)State.Configure)
				throw new InvalidOperationException("Bars come only after State.Configure.");
			Bars bars = barsArray[series];
			bars.CurrentBar++;
			bars.Time[0] = time;
			bars.Open[0] = open;
			SetPrices(bars, high, low, close);
			Run(series, true);
		}

		/// <summary>
		/// Revises the forming bar of bars series n. Unless Calculate is OnBarClose, OnBarUpdate
		/// runs again, with IsFirstTickOfBar false.
		/// </summary>
		public void UpdateBar(int series, double high, double low, double close)
		{
			if (completedState != (int)State.Configure || barsArray[series].CurrentBar < 0)
				throw new InvalidOperationException("No bar is forming on series " + series + ".");
			SetPrices(barsArray[series], high, low, close);
			if (Calculate != Calculate.OnBarClose)
				Run(series, false);
		}

		private static void SetPrices(Bars bars, double high, double low, double close)
		{
			bars.High[0] = high;
			bars.Low[0] = low;
			bars.Close[0] = close;
		}

		private void Run(int series, bool firstTick)
		{
			BarsInProgress = series;
			IsFirstTickOfBar = firstTick;
			OnBarUpdate();
		}
		#endregion
	}
}
