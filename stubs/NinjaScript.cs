// A stand-in for the host trading platform, written here from what src/ calls: not the host itself.
using System;
using System.Collections.Generic;

namespace NinjaTrader.NinjaScript
{
	public enum State { SetDefaults, Configure }

	public enum Calculate { OnBarClose, OnEachTick }

	public interface ISeries<T>
	{
		T this[int barsAgo] { get; }
	}

	/// <summary>
	/// A value per bar of the bars series it belongs to, indexed by bars ago from that series'
	/// current bar. A slot never set reads as the default.
	/// </summary>
	public class Series<T> : ISeries<T>
	{
		private readonly Bars bars;
		private readonly List<T> values = new List<T>();

		internal Series(Bars bars)
		{
			this.bars = bars;
		}

		public T this[int barsAgo]
		{
			get
			{
				int bar = Bar(barsAgo);
				return bar < values.Count ? values[bar] : default(T);
			}
			set
			{
				int bar = Bar(barsAgo);
				while (values.Count <= bar)
					values.Add(default(T));
				values[bar] = value;
			}
		}

		private int Bar(int barsAgo)
		{
			int bar = bars.CurrentBar - barsAgo;
			if (barsAgo < 0 || bar < 0)
				throw new ArgumentOutOfRangeException("barsAgo", barsAgo, "no such bar: the current bar is " + bars.CurrentBar);
			return bar;
		}
	}

	/// <summary>One bars series: the chart's own, or one that AddDataSeries added.</summary>
	internal class Bars
	{
		public int CurrentBar = -1;
		public readonly Series<DateTime> Time;
		public readonly Series<double> Open, High, Low, Close;

		public Bars()
		{
			Time = new Series<DateTime>(this);
			Open = new Series<double>(this);
			High = new Series<double>(this);
			Low = new Series<double>(this);
			Close = new Series<double>(this);
		}
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class NinjaScriptPropertyAttribute : Attribute
	{
	}
}
