// A stand-in for the host trading platform, written here from what src/ calls: not the host itself.
using System;
using System.Collections.Generic;

namespace NinjaTrader.NinjaScript.Indicators
{
	public partial class Indicator
	{
		private readonly Dictionary<Tuple<Type, int, object>, BuiltInIndicator> builtIns = new Dictionary<Tuple<Type, int, object>, BuiltInIndicator>();

		/// <summary>
		/// The built-in indicator of that kind on the bars in progress (or on the given input),
		/// one object for the same arguments, brought up to the current bar.
		/// </summary>
		private T BuiltIn<T>(int period, ISeries<double> input) where T : BuiltInIndicator, new()
		{
			Bars bars = barsArray[BarsInProgress];
			Tuple<Type, int, object> key = Tuple.Create(typeof(T), period, (object)input ?? bars);
			BuiltInIndicator indicator;
			if (!builtIns.TryGetValue(key, out indicator))
			{
				indicator = new T();
				indicator.Attach(bars, period, input ?? bars.Close);
				builtIns[key] = indicator;
			}
			indicator.Update();
			return (T)indicator;
		}

		public ATR ATR(int period) { return BuiltIn<ATR>(period, null); }
		public HMA HMA(int period) { return BuiltIn<HMA>(period, null); }
		public EMA EMA(int period) { return BuiltIn<EMA>(period, null); }
		public MAX MAX(ISeries<double> input, int period) { return BuiltIn<MAX>(period, input); }
		public MIN MIN(ISeries<double> input, int period) { return BuiltIn<MIN>(period, input); }
		public Swing Swing(int strength) { return BuiltIn<Swing>(strength, null); }
	}

	/// <summary>
	/// A built-in indicator computed on one bars series. Compute(bar, ago) works out bar number
	/// bar, which lies ago bars before the series' current bar.
	/// </summary>
	public abstract class BuiltInIndicator
	{
		internal Bars Bars;
		internal ISeries<double> Input;
		internal int Period;
		private int updatedTo = -1;

		public Series<double> Value { get; private set; }

		public double this[int barsAgo] { get { return Value[barsAgo]; } }

		internal virtual void Attach(Bars bars, int period, ISeries<double> input)
		{
			Bars = bars;
			Period = period;
			Input = input;
			Value = new Series<double>(bars);
		}

		/// <summary>Computes every bar since the last update, the last one again, as it may have been revised.</summary>
		internal void Update()
		{
			for (int bar = Math.Max(updatedTo, 0); bar <= Bars.CurrentBar; bar++)
				Compute(bar, Bars.CurrentBar - bar);
			updatedTo = Bars.CurrentBar;
		}

		internal abstract void Compute(int bar, int ago);

		/// <summary>The linearly weighted average of the last period values, fewer on the first bars.</summary>
		internal static double Wma(ISeries<double> series, int bar, int ago, int period)
		{
			int n = Math.Min(period, bar + 1);
			double sum = 0;
			for (int i = 0; i < n; i++)
				sum += (n - i) * series[ago + i];
			return sum / (n * (n + 1) / 2.0);
		}
	}

	/// <summary>Wilder's average of the true range; a plain average over the first period bars.</summary>
	public class ATR : BuiltInIndicator
	{
		internal override void Compute(int bar, int ago)
		{
			double range = Bars.High[ago] - Bars.Low[ago];
			if (bar == 0)
			{
				Value[ago] = range;
				return;
			}
			double close = Bars.Close[ago + 1];
			double trueRange = Math.Max(range, Math.Max(Math.Abs(Bars.High[ago] - close), Math.Abs(Bars.Low[ago] - close)));
			int n = Math.Min(Period, bar + 1);
			Value[ago] = ((n - 1) * Value[ago + 1] + trueRange) / n;
		}
	}

	/// <summary>Hull's moving average of Close: WMA(2 × WMA(n/2) − WMA(n)) over √n bars.</summary>
	public class HMA : BuiltInIndicator
	{
		private Series<double> difference;

		internal override void Attach(Bars bars, int period, ISeries<double> input)
		{
			base.Attach(bars, period, input);
			difference = new Series<double>(bars);
		}

		internal override void Compute(int bar, int ago)
		{
			difference[ago] = 2 * Wma(Input, bar, ago, Math.Max(1, Period / 2)) - Wma(Input, bar, ago, Period);
			Value[ago] = Wma(difference, bar, ago, Math.Max(1, (int)Math.Sqrt(Period)));
		}
	}

	/// <summary>The exponential moving average of Close, weight 2/(n+1).</summary>
	public class EMA : BuiltInIndicator
	{
		internal override void Compute(int bar, int ago)
		{
			double k = 2.0 / (Period + 1);
			Value[ago] = bar == 0 ? Input[ago] : k * Input[ago] + (1 - k) * Value[ago + 1];
		}
	}

	/// <summary>The extreme of the last period values, fewer on the first bars, by Pick.</summary>
	public abstract class Extreme : BuiltInIndicator
	{
		internal abstract double Pick(double a, double b);

		internal override void Compute(int bar, int ago)
		{
			double extreme = Input[ago];
			for (int i = 1; i < Math.Min(Period, bar + 1); i++)
				extreme = Pick(extreme, Input[ago + i]);
			Value[ago] = extreme;
		}
	}

	/// <summary>The highest of the last period values.</summary>
	public class MAX : Extreme
	{
		internal override double Pick(double a, double b) { return Math.Max(a, b); }
	}

	/// <summary>The lowest of the last period values.</summary>
	public class MIN : Extreme
	{
		internal override double Pick(double a, double b) { return Math.Min(a, b); }
	}

	/// <summary>
	/// A bar whose High is above the Highs of strength bars on each side is a swing high, known
	/// strength bars later. SwingHigh holds the latest known swing high, carried forward bar by
	/// bar; SwingLow mirrors it with the Lows.
	/// </summary>
	public class Swing : BuiltInIndicator
	{
		public Series<double> SwingHigh { get { return Value; } }
		public Series<double> SwingLow { get; private set; }

		internal override void Attach(Bars bars, int period, ISeries<double> input)
		{
			base.Attach(bars, period, input);
			SwingLow = new Series<double>(bars);
		}

		internal override void Compute(int bar, int ago)
		{
			SwingHigh[ago] = Latest(SwingHigh, Bars.High, bar, ago, 1);
			SwingLow[ago] = Latest(SwingLow, Bars.Low, bar, ago, -1);
		}

		/// <summary>The price strength bars ago if it beats its neighbours (sign 1 for highs, -1 for lows), else the value carried from the bar before.</summary>
		private double Latest(Series<double> swing, ISeries<double> price, int bar, int ago, int sign)
		{
			if (bar >= 2 * Period)
			{
				int pivot = ago + Period;
				bool beats = true;
				for (int i = 1; i <= Period && beats; i++)
					beats = sign * (price[pivot] - price[pivot - i]) > 0 && sign * (price[pivot] - price[pivot + i]) > 0;
				if (beats)
					return price[pivot];
			}
			return bar == 0 ? 0 : swing[ago + 1];
		}
	}
}
