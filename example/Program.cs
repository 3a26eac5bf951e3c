using System;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.Indicators.OBVIVAN;

namespace Example
{
	/// <summary>
	/// Does the host's part: creates the indicator and loads it (State.SetDefaults) through the
	/// stand-in host. The licence server refuses, so the run ends there and goes no further.
	/// </summary>
	public static class Program
	{
		public static int Main()
		{
			ABC123siTickRange indicator = new ABC123siTickRange();
			try
			{
				indicator.SetState(State.SetDefaults);
			}
			catch (UnauthorizedAccessException refusal)
			{
				Console.WriteLine(indicator.Name + ": " + indicator.Plots.Count + " plots set up; SetDefaults ended at the licence check.");
				Console.Error.WriteLine(refusal.Message);
				return 1;
			}
			Console.WriteLine(indicator.Name + " loaded.");
			return 0;
		}
	}
}
