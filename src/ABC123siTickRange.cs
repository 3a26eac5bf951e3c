/*
 * Draws an overlay on the primary chart from state kept in fields across bars. Each primary bar
 * runs in a fixed order: first the entry/exit cloud from two high-low midpoints, then the sliding
 * eight-step price box with its zone machine and its mid-band, background and candle colours, then
 * swing detection with labels, rays and zigzag lines, then the midline direction, the pivot
 * markers and last the trend tracker. A 1-minute series added in Configure only recomputes the
 * ATR/HMA bands, which the tracker reads on primary bars to ratchet its levels, colour bars and
 * raise retrace arrows. The midline direction is set at the end of each bar, so the zone and
 * colour logic reacts to it one bar later, while the pivot tests see it at once.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Data;
using NinjaTrader.Gui;

namespace NinjaTrader.NinjaScript.Indicators.OBVIVAN
{
	/// <summary>
	/// A range box of nine levels with an entry/exit cloud, a momentum line, zone and candle
	/// colours, swing marks and lines, pivot markers and an ATR/HMA trend tracker.
	/// </summary>
	public class ABC123siTickRange : Indicator
	{
		#region Declarations
		/// <summary>
		/// Trend tracker state. dMoveAvg and dATR hold the last HMA and scaled ATR, dUpTrendOld is
		/// the ratcheting up-trend level and dDownTrendOld the down-trend one. Only dDownTrendOld
		/// takes the initializer, so the other three start at 0.
		/// </summary>
		public double		dMoveAvg, dATR, dUpTrendOld, dDownTrendOld = 9999999999;
		/// <summary>
		/// The last levels passed to the plot methods; on non-first ticks the retrace-arrow test
		/// compares the bar's low or high against them.
		/// </summary>
		private double		dReEntryBuyValue, dReEntrySellValue;
		private int			nResetIndex;
		/// <summary>
		/// Starts true, so the tracker begins in up mode.
		/// </summary>
		private bool		upTrend = true;
		/// <summary>
		/// Written only on 1-minute updates by CallTrendTrackerCalculation and read on primary bars
		/// by CallTrendTracker, so the tracker always works with the bands from the most recent
		/// 1-minute update.
		/// </summary>
		private double 		dLowerBand, dUpperBand;
		/// <summary>
		/// Suffix for vertical-line tags. It is pre-incremented on each trend flip, so the first
		/// tag drawn is "2" and every flip adds a new line instead of moving the previous one.
		/// </summary>
		private int			tagNumber = 1;
		
		// point and figure
		private double		dCrossLineValue;
		/// <summary>
		/// Most recent down and up levels. Each plot method compares the opposite one with the
		/// close to choose the retrace bar colour; both start at 0.
		/// </summary>
		public double dLastDownTrendLine, dLastUpTrendLine;
		
		private bool		exists;
		/// <summary>
		/// Zeroed on each trend flip and raised by the first retrace arrow of that trend.
		/// </summary>
		private int 		nArrowCount;
		/// <summary>
		/// Zone state for the range box: white is neutral, green and red are the two active zones.
		/// White starts true, and each transition in OnBarUpdate clears the flag it leaves, so
		/// starting from white the three flags stay mutually exclusive within this class.
		/// </summary>
		public bool bWhiteActivated = true, bGreenActivated, bRedActivated;
		/// <summary>
		/// Current top and bottom of the sliding box. dHigh == 0 marks the box as not yet seeded;
		/// after seeding, dHigh - dLow is 8 * RangeSize ticks.
		/// </summary>
		private double 		dHigh, dLow;
		/// <summary>
		/// Font for the swing price labels. Configure replaces it with one sized by FontSize, so
		/// this 10-point font only holds until then.
		/// </summary>
		private NinjaTrader.Gui.Tools.SimpleFont fBarFont = new NinjaTrader.Gui.Tools.SimpleFont("Arial", 10) { Size = 10, Bold = true };
		private int n2SwingCurrentBar, n12RangeStartBar, n12RangeStartBarLow;
		/// <summary>
		/// Candle colour state for the bar-colour machine. Yellow starts as the current colour, and
		/// each transition sets one of red, yellow and blue and clears the others.
		/// </summary>
		private		bool bCandleColorBlue = false, bCandleColorRed = false, bCandleColorYellow = true, bUpperZoneTouched = false, bLowerZoneTouched = true;
			
		/// <summary>
		/// Zigzag line counters. nLightning2Count is the suffix of the next "Line" tag, and
		/// nOriginalLightningCount saves the suffix of the line that a run of same-side swings
		/// keeps redrawing.
		/// </summary>
		private		int 		nLightning2Count, nOriginalLightningCount;
		private		System.DateTime	tLightningTime;
		/// <summary>
		/// tLightningTime and dLastLightningYCoord are the last zigzag point, which becomes the far
		/// end of the next line from the opposite side. dSwingHigh is the swing-high value stored
		/// on the bar it changed, and dLastSwingHigh is the highest high of the current run.
		/// </summary>
		private		double 		dLastLightningYCoord, dSwingHigh, dLastSwingHigh;
		/// <summary>
		/// Set on the bars where the stored swing high matches the Swing value, and cleared on the
		/// bar a new value is stored. This makes the marks for a new swing draw once, one bar after
		/// the value changes.
		/// </summary>
		private		bool			bSwingHighFound = false;
		private		double		dSwingLow,  dLastSwingLow; 
		private		bool			bSwingLowFound = false;
		/// <summary>
		/// Endpoints for the zigzag draws, plus the saved far end (tOriginalTime, dOriginalYCoord)
		/// that consecutive same-side swings reuse when they replace their line.
		/// </summary>
		private		System.DateTime		x1,x2, tOriginalTime;
		private		double		y1, y2,dOriginalYCoord;
		/// <summary>
		/// Run lengths of consecutive swing highs and lows. Each side resets the other, so a count
		/// of 1 marks the first swing after a change of side.
		/// </summary>
		private 		double                                dHighCount, dLowCount;
		
		/// <summary>
		/// Tag suffixes for the label and triangle of each swing high (Down) and swing low (Up);
		/// each wraps after MaxSwingPrice.
		/// </summary>
		private 		int 		nTriangleUpCount,nTriangleDownCount;
		/// <summary>
		/// Current and previous swing prices for each side. The previous values start at 0, so the
		/// first swing on each side compares against 0.
		/// </summary>
		private		double		dHigh0,dHigh1,dLow0, dLow1;
		private 		bool		bLowUp, bHighUp, bMidbandUpTrend = false ;
		/// <summary>
		/// dLastSwingHigh15 and dLastSwingLow15, with the two times below, are the start of the
		/// next ray; 0 means no earlier swing has been recorded.
		/// </summary>
		private            double           dRange1, dRange2, dLastSwingLow15, dLastSwingHigh15;
		private            System.DateTime tLastSwingHigh, tLastSwingLow;
		/// <summary>
		/// Time and bar index of the last cloud-line crossing. The bar index names the shaded
		/// region, so each crossing starts a new region that later bars extend.
		/// </summary>
		private 	 	System.DateTime	tTimecrossed;
		private		int nCrossedOverCurrentBar;
		
		#endregion
		#region Properties
	// Colors, Alert, Push variables
				private bool		bShowTrendBackground;
				private bool		bShowRangeLine;
				
				private bool 		bShowLightning3;
				
				private bool		bShowCandleOutline = false; 
				private bool		bShowCandleColors;
				private bool		bUseSounds = false;
				private bool		bShowRay;
				private bool		bDisplayPivotOval;
				private bool		bTradeLine;
				private bool		bPlaySound = false;
				private bool		bPlayTrendChangeSound = false;
				
				// Entry / Exit region state
				private bool		bCrossedUp = true, bCrossedBelow = true;
				/// <summary>
				/// Fill colour for the current entry/exit region, switched at each crossing; it
				/// stays silver until the first crossing.
				/// </summary>
				private System.Windows.Media.Brush	pRegionBrush = System.Windows.Media.Brushes.Silver;
				
				// Mid Band
				private bool		bDisplayLines = true;
				private System.Windows.Media.Brush	pUpperRegionLineColor = System.Windows.Media.Brushes.Green;
				private System.Windows.Media.Brush	pLowerRegionLineColor = System.Windows.Media.Brushes.Red;
				private bool		bDisplayMidBand = true;
				private System.Windows.Media.Brush	pMidBandUpTrendColor = System.Windows.Media.Brushes.Blue;
				private System.Windows.Media.Brush	pMidBandUpTrendConsolidationColor = System.Windows.Media.Brushes.GreenYellow;
				private System.Windows.Media.Brush	pMidBandDownTrendColor = System.Windows.Media.Brushes.Red;
				private System.Windows.Media.Brush	pMidBandDownTrendConsolidationColor = System.Windows.Media.Brushes.Salmon;
				
				// Trend Background
				private int			nTrendBackgroundOpacity = 20;
				
				// Range
				private System.Windows.Media.Brush	pUpperBandColor = System.Windows.Media.Brushes.Green;
				private System.Windows.Media.Brush	pMidBandRegionColor = System.Windows.Media.Brushes.Yellow;
				private System.Windows.Media.Brush	pLowerBandColor = System.Windows.Media.Brushes.Maroon;
				private int			nRegionOpacity = 10;
				
				// Range Line
				private System.Windows.Media.Brush	pRangeLineColor = System.Windows.Media.Brushes.DarkViolet;
				/// <summary>
				/// Pen width of the swing range lines drawn under the HILINE15 and LOLINE15 tags.
				/// </summary>
				private int			nRangeLineSize = 5;
				private System.Windows.Media.Brush	pTightRegionColor = System.Windows.Media.Brushes.Red;
				private int			nTightRangeSize = 25;
				private System.Windows.Media.Brush	pMediumRangeColor = System.Windows.Media.Brushes.Yellow;
				private int			nMediumRangeTickSize = 40;
				private int			nRangeOpacity = 10;
				
				// Swing / Trend Line
				private int			nSwingSize = 15;
				private System.Windows.Media.Brush	pLightningColor = System.Windows.Media.Brushes.Green;
				private System.Windows.Media.Brush	pUpTrendLightningColor = System.Windows.Media.Brushes.Red;
				private int			nLighntingWidth = 1;
				/// <summary>
				/// Limit for the zigzag tag counter; the swing-high path resets the counter once it
				/// passes this value.
				/// </summary>
				private int			nSwingMaximumLines = 75;
				private bool		bDisplaySwing = true;
				private System.Windows.Media.Brush	pSwingUpColor = System.Windows.Media.Brushes.DarkOrange;
				private System.Windows.Media.Brush	pSwingDownColor = System.Windows.Media.Brushes.Blue;
				private DashStyleHelper	eSwingLineStyle = DashStyleHelper.DashDotDot;
				private int			nSwingLineWidth = 3;
				/// <summary>
				/// Limit for the swing label and triangle tag counters.
				/// </summary>
				private int			nMaxSwingPrice = 200;
				
				// Font
				private System.Windows.Media.Brush	pPatternTextColor = System.Windows.Media.Brushes.Wheat;
				private int			nFontSize = 16;
				/// <summary>
				/// Pixel offset for the swing price labels, added above highs and negated below
				/// lows.
				/// </summary>
				private int			nTickOffset = 8;
				
				// Candle Colors
				private System.Windows.Media.Brush	pUpCandleColor = System.Windows.Media.Brushes.Blue;
				private System.Windows.Media.Brush	pTransitionCandleColor = System.Windows.Media.Brushes.Yellow;
				private System.Windows.Media.Brush	pDownCandleColor = System.Windows.Media.Brushes.Red;
				
				// Momentum
				private bool		bMomentumLine = true;
				private System.Windows.Media.Brush	pMomentumColorBuy = System.Windows.Media.Brushes.Lime;
				private System.Windows.Media.Brush	pMomentumColorSell = System.Windows.Media.Brushes.Red;
				
				// Rays
				private System.Windows.Media.Brush	pRayColor = System.Windows.Media.Brushes.LimeGreen;
				
				// Range Region
				private bool		bDisplayRegionBackGround = true;
				/// <summary>
				/// One step of the box, in ticks; the box is eight steps tall. With the default 6
				/// and a tick of 0.25, a step is 1.5 and the box is 12 points tall.
				/// </summary>
				private int			nRangeSize = 6;
				
				// Entry / Exit
				private int			nPeriodFast = 9;
				private int			nPeriodMedium = 26;
				private int			nPeriodSlow = 52;
				private int			nEntryExitLineWidth = 1;
				private int			nEntryExitRegionOpacity = 35;
				private System.Windows.Media.Brush	pEntryExitUpColor = System.Windows.Media.Brushes.LimeGreen;
				private System.Windows.Media.Brush	pEntryExitDownColor = System.Windows.Media.Brushes.Red;
				private bool		bShowEntryExit = true;
				
				// Pivots
				private bool		bDisplaySquare = true;
				private System.Windows.Media.Brush	pPivotSwingLowColor = System.Windows.Media.Brushes.Yellow;
				private System.Windows.Media.Brush	pPivotSwingHighColor = System.Windows.Media.Brushes.AliceBlue;
				
				// Trade Line
				private int			nTradeLineWidth = 4;
				private DashStyleHelper	eTradeLineStyle = DashStyleHelper.Dash;
				
				// Trend Tracker
				private bool		bDisplayTrendTracker = true;
				private System.Windows.Media.Brush	eRetraceBrushColor = System.Windows.Media.Brushes.Yellow;
				private int			nLineWidth = 3;
				private DashStyleHelper	eTrendLineStyle = DashStyleHelper.DashDot;
				private bool		bShowLiveRetraceArrow = true;
				
		#endregion
		
		/// <summary>
		/// SetDefaults declares the 16 plots in a fixed order, and both the Values indexes of the
		/// plot properties and the Plots[...] indexes in Configure depend on that order. Configure
		/// then copies the user-set colours, widths and styles onto those plots and adds the
		/// 1-minute series that drives the ATR/HMA bands.
		/// </summary>
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Description									= @"Enter the description for your new custom Indicator here.";
				Name										= "ABC123siTickRange";
				// With OnBarClose, OnBarUpdate runs once per closed bar and IsFirstTickOfBar is
				// true on every call, so the per-tick retrace-arrow branch in CallTrendTracker
				// runs only under a tick-based Calculate setting.
				Calculate									= Calculate.OnBarClose;
				IsOverlay									= true;
				
				DisplayInDataBox							= false;
				DrawOnPricePanel							= true;
				PaintPriceMarkers							= true;
				ScaleJustification							= NinjaTrader.Gui.Chart.ScaleJustification.Right;
				ArePlotsConfigurable						= false;
				IsAutoScale									= false;
				
				IsSuspendedWhileInactive					= true;

                // Plot order fixes the Values index: TopRange 0, LowRange 1, MidRange 2 (width 6,
                // coloured per bar through PlotBrushes[2]), and UpperRange 3 through LowerHalf 8.
                // The transparent plots carry values for the regions and the logic without drawing
                // a line of their own.
                AddPlot(new Stroke(System.Windows.Media.Brushes.Transparent, DashStyleHelper.Solid, 0.0f), PlotStyle.Line, @"TopRange");
                AddPlot(new Stroke(System.Windows.Media.Brushes.Transparent, DashStyleHelper.Solid, 0.0f), PlotStyle.Line, @"LowRange");
                AddPlot(new Stroke(System.Windows.Media.Brushes.Transparent, DashStyleHelper.Solid, 6.0f), PlotStyle.Line, @"MidRange");
                AddPlot(new Stroke(System.Windows.Media.Brushes.Transparent, DashStyleHelper.Solid, 0.0f), PlotStyle.Line, @"UpperRange");
                AddPlot(new Stroke(System.Windows.Media.Brushes.Transparent, DashStyleHelper.Solid, 0.0f), PlotStyle.Line, @"LowerRange");
                AddPlot(new Stroke(System.Windows.Media.Brushes.Transparent, DashStyleHelper.Solid, 0.0f), PlotStyle.Line, @"UpperMid");
                AddPlot(new Stroke(System.Windows.Media.Brushes.Transparent, DashStyleHelper.Solid, 0.0f), PlotStyle.Line, @"LowerMid");
                AddPlot(new Stroke(System.Windows.Media.Brushes.Green, DashStyleHelper.Solid, 3.0f), PlotStyle.Line, @"UpperHalf");
                AddPlot(new Stroke(System.Windows.Media.Brushes.Red, DashStyleHelper.Solid, 3.0f), PlotStyle.Line, @"LowerHalf");
                // SwingHigh 9 and SwingLow 10 use the hash style, and Configure replaces their
                // colours. TrendLine 11 is the EMA momentum line, and CloudLineA and CloudLineB
                // (12 and 13) are the entry/exit lines.
                AddPlot(new Stroke(pSwingUpColor, DashStyleHelper.Solid, 3.0f), PlotStyle.Hash, @"SwingHigh");
                AddPlot(new Stroke(System.Windows.Media.Brushes.Tomato, DashStyleHelper.Solid, 3.0f), PlotStyle.Hash, @"SwingLow");
                AddPlot(new Stroke(System.Windows.Media.Brushes.Yellow, DashStyleHelper.Solid, 3.0f), PlotStyle.Line, @"TrendLine");
                AddPlot(new Stroke(pEntryExitUpColor, DashStyleHelper.Solid, 3.0f), PlotStyle.Line, @"CloudLineA");
                AddPlot(new Stroke(pEntryExitDownColor, DashStyleHelper.Solid, 3.0f), PlotStyle.Line, @"CloudLineB");

                // DownTrend 14 and UpTrend 15 hold the tracker levels; Configure sets their
                // brushes from PDownColor and PUpColor.
                AddPlot(new Stroke(System.Windows.Media.Brushes.OrangeRed, DashStyleHelper.DashDot, 3.0f), PlotStyle.Line, @"DownTrend");
                AddPlot(new Stroke(System.Windows.Media.Brushes.AliceBlue, DashStyleHelper.DashDot, 3.0f), PlotStyle.Line, @"UpTrend");

                #region Trend Stuff
                // Trend tracker defaults: ATR period 14 and HMA period 14, with the ATR scaled by
                // 2.786 before it is added to and subtracted from the HMA.
                STrendMode = "ATR";
				NPeriod = 14;
				DMultiplier = 2.786;
				NSmoothingPeriod = 14;

				BRoundToTick = true;
				BColorBars = true;
				PUpColor = System.Windows.Media.Brushes.ForestGreen;
				PDownColor = System.Windows.Media.Brushes.Firebrick;
				BShowVerticalLine = false;
				PVLineColor = System.Windows.Media.Brushes.Beige;
				PVLineStyle = DashStyleHelper.Dash;
				NVLineWidth = 1;


				#endregion

                string product = "ABC123SingleIndicator";
                string company = "ABC123Trader";
                string email = "register@vendor.example";
                string website = "https://vendor.example";

                VendorLicense(company, product, website, email, null);

			}
			else if (State == State.Configure)
			{
				Name						= "";
				
				// Configure runs after user properties are applied, so the plot appearance set
				// here follows the chosen swing, entry/exit and trend-line settings rather than
				// the SetDefaults values.
				Plots[9].Brush		= pSwingUpColor;
				Plots[10].Brush	= pSwingDownColor;
				Plots[9].DashStyleHelper	= eSwingLineStyle;
				Plots[10].DashStyleHelper	= eSwingLineStyle;
				Plots[9].Width				= nSwingLineWidth;
				Plots[10].Width			= nSwingLineWidth;
				fBarFont									= new NinjaTrader.Gui.Tools.SimpleFont(@"Arial",nFontSize) { Size = nFontSize, Bold = true };
				
				Plots[12].Brush		= pEntryExitUpColor;
				Plots[12].Width		= nEntryExitLineWidth;
				
				Plots[13].Brush					= pEntryExitDownColor;
				Plots[13].Width					= nEntryExitLineWidth;
				
				// This switch only changes the UpperHalf and LowerHalf lines; TopRange stays
				// transparent either way.
				if (bDisplayLines) 
				{
					Plots[0].Brush	= System.Windows.Media.Brushes.Transparent;
					Plots[7].Brush	= pUpperRegionLineColor;
					Plots[8].Brush	= pLowerRegionLineColor;
				}
				else
				{
					Plots[0].Brush	= System.Windows.Media.Brushes.Transparent;
					Plots[7].Brush	= System.Windows.Media.Brushes.Transparent;
					Plots[8].Brush	= System.Windows.Media.Brushes.Transparent;
				}
					
				Plots[14].Width				= nLineWidth;
				Plots[15].Width				= nLineWidth;
				Plots[14].DashStyleHelper	= eTrendLineStyle;
				Plots[15].DashStyleHelper	= eTrendLineStyle;
				// The down level takes the down colour and the up level the up colour, matching
				// the bar colours chosen in plotDownTrend and plotUpTrendLine.
				Plots[14].Brush				= PDownColor;
				Plots[15].Brush				= PUpColor;
				
				 // Adds BarsInProgress 1. OnBarUpdate hands its updates to
				 // CallTrendTrackerCalculation, so the bands are recomputed on each 1-minute
				 // update while the levels are plotted on primary bars.
				 AddDataSeries(BarsPeriodType.Minute, 1);			
			}
		}
		
		/// <summary>
		/// Records dLevel as both the last up level and the buy retrace level, and plots it only
		/// when DisplayTrendTracker is on; with the tracker hidden, UpTrend has no value on that
		/// bar. With BColorBars on, the bar takes the up colour, or the retrace colour when the
		/// last down level is above the close; for example, a last down level of 110 with a close
		/// of 105 gives the retrace colour. With BColorBars off, BarBrush is set to null, which
		/// returns the bar to the chart's own colour.
		/// </summary>
		public void plotUpTrendLine(double dLevel)
		{
			if (bDisplayTrendTracker)
				UpTrend[0] = dLevel;
			
			if (BColorBars)
			{
				BarBrush = PUpColor;
				CandleOutlineBrushes[0] = PUpColor;
				if (dLastDownTrendLine > Close[0])
				{
					BarBrush = eRetraceBrushColor;
					CandleOutlineBrushes[0] = eRetraceBrushColor;
				}
			}
			else
			{
				BarBrush = null;
			}
			
			dLastUpTrendLine  = dLevel;
			dReEntryBuyValue = dLevel;
		}
		
		/// <summary>
		/// Mirror of plotUpTrendLine: records dLevel as the last down level and the sell retrace
		/// level, and uses the retrace colour when the last up level is below the close. Example:
		/// an up level of 90.25 left from the previous up trend and a close of 95 give the retrace
		/// colour; a close of 89 keeps the down colour.
		/// </summary>
		public void plotDownTrend(double dLevel)
		{
			if (bDisplayTrendTracker)
				DownTrend[0] = dLevel;
			
			if (BColorBars)
			{
				BarBrush = PDownColor;
				CandleOutlineBrushes[0] = PDownColor;
				if (dLastUpTrendLine < Close[0])
				{
					BarBrush = eRetraceBrushColor;
					CandleOutlineBrushes[0] = eRetraceBrushColor;
				}
			}
			else
			{
				BarBrush = null;
			}
			dLastDownTrendLine = dLevel;
			dReEntrySellValue= dLevel;
		}
			
		/// <summary>
		/// This computes the bands for the next trend update. dLowerBand is HMA minus the scaled ATR
		/// and dUpperBand HMA plus it. Both are rounded down to the tick.
		/// </summary>
		public void CallTrendTrackerCalculation()
		{
			// Under OnBarClose this runs once per 1-minute bar; the guard below skips the first
			// bar of that series.
			if (IsFirstTickOfBar)
			{
				if (CurrentBar < 1)
				return;
				//ATR Trend
				dATR = ATR(NPeriod)[0];
		    	dMoveAvg = HMA(NSmoothingPeriod)[0];
				dMoveAvg = System.Math.Round(dMoveAvg, 2);
				// ATR is rounded to 2 decimals before it is multiplied, so the product is not
				// rounded. Example: ATR 3.456 gives 3.46 * 2.786 = 9.63956. With HMA 100.12,
				// dLowerBand = 90.48044 and dUpperBand = 109.75956, which round down to 90.25 and
				// 109.75 at tick 0.25.
				dATR = System.Math.Round(dATR, 2) * DMultiplier;
				dLowerBand = (dMoveAvg - dATR);
				dUpperBand = (dMoveAvg + dATR);
				dLowerBand = Instrument.MasterInstrument.RoundDownToTickSize(dLowerBand);
	   			dUpperBand = Instrument.MasterInstrument.RoundDownToTickSize(dUpperBand);
			}
		}
		
		/// <summary>
		/// On a bar's first tick, an up trend ratchets dUpTrendOld up to the lower band and flips
		/// down when the close falls below it; a down trend ratchets dDownTrendOld down to the
		/// upper band and flips up when the close rises above it. Each flip seeds the new level
		/// from the opposite band, zeroes nArrowCount and can draw a vertical line and play a
		/// sound. All other ticks only test for retrace arrows.
		/// </summary>
		public void CallTrendTracker()
		{
			if (IsFirstTickOfBar)
			{
				if (CurrentBar < 1)
					return;
				
				// The flip up is tested only in a down trend. Example: a down level of 110.00, a
				// close of 110.25 and a current lower band of 90.25 make 90.25 the new up level on
				// this bar.
				if (Close[0] > dDownTrendOld && !upTrend)
				{
						dUpTrendOld = dLowerBand;
						plotUpTrendLine(dUpTrendOld);
						upTrend = true;
						
						// To create arrows for point and figure
						dCrossLineValue = dUpTrendOld;
						nArrowCount = 0;
						
						if (BShowVerticalLine)
						{
							tagNumber++;
							NinjaTrader.NinjaScript.DrawingTools.Draw.VerticalLine(this, tagNumber.ToString(), 0, PVLineColor, PVLineStyle, NVLineWidth);	
						}
						if (bPlayTrendChangeSound)
							PlaySound(BuyNewSoundFile);
						
				}
				else if (Close[0] >= dUpTrendOld && (upTrend))
				{
					// This is the ratchet: the up level only moves higher. dUpTrendOld starts at
					// 0, so the first up-trend bar takes dLowerBand as it is.
					if ( dLowerBand > dUpTrendOld)
						dUpTrendOld = dLowerBand;
							// Only the assignment above is conditional. The plot runs on every
							// up-trend bar that closes at or above the level, so the line repeats
							// the held level when the band drops.
							plotUpTrendLine(dUpTrendOld);
				}
				
				// This is a separate if, not an else, so it catches an up-trend bar whose close is
				// under the level, which none of the tests above took. Example: an up level of
				// 90.25, a close of 90.00 and an upper band of 109.75 make 109.75 the down level
				// and end the up trend.
				if (Close[0] < dUpTrendOld && upTrend)
				{
					dDownTrendOld = dUpperBand;
					plotDownTrend(dDownTrendOld);
					upTrend = false;
					
					// To create arrows for point and figure
					nArrowCount = 0;
					
					if (BShowVerticalLine)
					{
						tagNumber++;
						NinjaTrader.NinjaScript.DrawingTools.Draw.VerticalLine(this, tagNumber.ToString(), 0, PVLineColor, PVLineStyle, NVLineWidth);	
					}
					if (bPlayTrendChangeSound)
						PlaySound(SellNewSoundFile);
				}
				else if (Close[0] <= dDownTrendOld && !upTrend)
            	{
					// Ratchet for the down trend: the level only moves lower. Example: a level of
					// 109.75 and an upper band of 108.50 give 108.50, while a band of 111 leaves
					// the level at 109.75.
					if (dUpperBand < dDownTrendOld)
						dDownTrendOld = dUpperBand;
					plotDownTrend(dDownTrendOld);
				}
			}
			else
			{
				// Retrace arrows are tested only on ticks after a bar's first. The first arrow of
				// each trend sets nArrowCount, which blocks further arrows until the next flip.
				// The buy arrow is placed one tick below its level and the sell arrow one tick above its
				// level, each pointing at it; both are drawn only while ShowLiveRetraceArrow is on.
				if (upTrend && (Low[0] <= dReEntryBuyValue) && nArrowCount == 0)
				{
					if (bShowLiveRetraceArrow)
						NinjaTrader.NinjaScript.DrawingTools.Draw.ArrowUp(this, CurrentBar.ToString(),false, 0, dReEntryBuyValue - 1* TickSize, PUpColor);
					nArrowCount = nArrowCount +1;
					
					if (bPlaySound)
					{
						PlaySound(BuySoundFile);
					}
				}
				if (!upTrend && (High[0] >= dReEntrySellValue) && nArrowCount == 0)
            	{
					if (bShowLiveRetraceArrow)
						NinjaTrader.NinjaScript.DrawingTools.Draw.ArrowDown(this, CurrentBar.ToString(), false, 0, dReEntrySellValue + 1*TickSize, PDownColor);
					nArrowCount = nArrowCount +1;
					
					if (bPlaySound)
					{
						PlaySound(SellSoundFile);
					}
				}
			}
		}
		/// <summary>
		/// Primary updates run, in order, the entry/exit cloud, the range box with its zone, colour
		/// and swing logic, the pivot markers and then CallTrendTracker; 1-minute updates only
		/// refresh the bands. The returns below end the whole call, so on warm-up bars none of the
		/// later primary steps run.
		/// </summary>
		protected override void OnBarUpdate()
        {

			// Only the primary series is held back here. 1-minute updates get past this check
			// whatever CurrentBars[0] is, so the bands can already be computed before the first
			// primary bar is processed.
			if (BarsInProgress == 0 && CurrentBars[0] < 21)
				return;
			
			if (BarsInProgress == 0)
			{
				#region calculation of Entry / Exit
				// This returns from OnBarUpdate, so it also skips the box, the pivots and the
				// tracker. With the defaults the slow period of 52 governs, so primary processing
				// starts at CurrentBar 52.
				if (CurrentBar < PeriodFast || CurrentBar < PeriodMedium || CurrentBar < PeriodSlow)
					return;
				
				// Both values are sums of high and low; halving them below gives the midpoint of
				// each channel. Example: a 9-bar high of 105 and low of 95 give CloudLineA 100.
				double tenkanSen	= MAX(High, PeriodFast)[0] 	+ MIN(Low, PeriodFast)[0];
				double kijunSen		= MAX(High, PeriodMedium)[0] 	+ MIN(Low, PeriodMedium)[0];
				
				if (bShowEntryExit)
				{
					CloudLineA[0] = tenkanSen /2 ;
					CloudLineB[0] = kijunSen / 2;


					// Both crossing flags start true, so the first pass only looks for A rising
					// above B. After the first crossing each flag is the opposite of the other,
					// and the test alternates between the two directions.
					if (bCrossedBelow)
					{
						if (CloudLineA[0] > CloudLineB[0])
						{
							bCrossedBelow = false;
							bCrossedUp = true;
							tTimecrossed = Time[0];
							nCrossedOverCurrentBar = CurrentBar;
							pRegionBrush = pEntryExitUpColor;
						}
					}
					else if (bCrossedUp)
					{
						if (CloudLineA[0] < CloudLineB[0])
						{
							bCrossedBelow = true;
							bCrossedUp = false;
							tTimecrossed = Time[0];
							nCrossedOverCurrentBar = CurrentBar;
							pRegionBrush = pEntryExitDownColor;
						}
					}	
				}
				// The tag carries the crossing bar, so each crossing begins a new region from the
				// crossing time to the current bar, and later bars redraw the same tag to extend
				// it. Before the first crossing, the tag ends in 0 and the start time is the
				// default DateTime.
				if (CurrentBar > 1)
					NinjaTrader.NinjaScript.DrawingTools.Draw.Region(this, "TradeLine" + nCrossedOverCurrentBar.ToString(), tTimecrossed, Time[0], CloudLineA, CloudLineB, pRegionBrush, pRegionBrush,nEntryExitRegionOpacity );
				
				#endregion
			
			#region MID BAND / RANGE CALCULATION AT EACH END OF BAR
			// Under OnBarClose this block runs once per closed primary bar.
			if (IsFirstTickOfBar && BarsInProgress == 0)
			{
				if (CurrentBar < 16)
					return;
				
				// The first bar past the warm-ups above (dHigh still 0) seeds the box from the
				// swing high found five bars back with strength 5. The box hangs 8 * nRangeSize
				// ticks below that high. Example: RangeSize 6, TickSize 0.25, swing high 100 gives
				// LowRange 88 and MidRange 94.
				if (dHigh == 0)
				{
					dHigh = Swing(5).SwingHigh[5];
					dLow = (Swing(5).SwingHigh[5] - 8*nRangeSize * TickSize);
					TopRange[0] = Swing(5).SwingHigh[5];
                    UpperRange[0] = dHigh - nRangeSize * TickSize;
					UpperHalf[0] = dHigh - 2*nRangeSize * TickSize;
                    UpperMid[0] = dHigh - 3*nRangeSize * TickSize;
                    MidRange[0] = dHigh - 4*nRangeSize * TickSize;
                    LowerMid[0] = dLow + 3*nRangeSize * TickSize;
					LowerHalf[0] = dLow + 2*nRangeSize * TickSize;
                    LowerRange[0] = dLow + nRangeSize * TickSize;
                    LowRange[0] =  Swing(5).SwingHigh[5] - 8*nRangeSize * TickSize;

					if (bDisplayRegionBackGround)
					{
						// The fixed tags mean each call replaces the previous regions. Each region
						// spans from the current bar back to the chart's first bar and follows the
						// per-bar values of its two series, so earlier box positions stay shaded.
						NinjaTrader.NinjaScript.DrawingTools.Draw.Region(this, "Upper", 0, CurrentBar, TopRange, UpperRange,System.Windows.Media.Brushes.Transparent,pUpperBandColor,nRegionOpacity,0);
						NinjaTrader.NinjaScript.DrawingTools.Draw.Region(this, "Lower", 0, CurrentBar, LowRange, LowerRange,System.Windows.Media.Brushes.Transparent,pLowerBandColor,nRegionOpacity,0);
						NinjaTrader.NinjaScript.DrawingTools.Draw.Region(this, "Mid", 0, CurrentBar, UpperMid, LowerMid,System.Windows.Media.Brushes.Transparent,pMidBandRegionColor,nRegionOpacity,0);
					}
				}
				else
				{
					// TrendLine is the 20-bar EMA; it is coloured per bar below.
					TrendLine[0] = EMA(20)[0];
					
					if (!bMomentumLine)
						PlotBrushes[11][0] = System.Windows.Media.Brushes.Transparent;
					else
					{
						// Buy colour when the EMA rises and the whole bar is above it, sell colour
						// when the EMA falls and the whole bar is below it. Otherwise the plot
						// keeps its default yellow.
						if (TrendLine[0] > TrendLine[1] && Low[0] > TrendLine[0])
							 PlotBrushes[11][0] = pMomentumColorBuy;
						if (TrendLine[0] < TrendLine[1] && High[0] < TrendLine[0])
							 PlotBrushes[11][0] = pMomentumColorSell;
					}
					
					// On a new high the box slides up, so its top is the high and its bottom eight
					// steps lower. Example: RangeSize 6, TickSize 0.25, an old top of 100 and a
					// high of 100.5 give top 100.5, UpperRange 99, UpperHalf 97.5, UpperMid 96,
					// MidRange 94.5, LowerMid 93, LowerHalf 91.5, LowerRange 90 and bottom 88.5.
					if (dHigh < High[0])
					{
						TopRange[0] = High[0];
						dHigh = High[0];
                        dLow = (High[0] - 8 * nRangeSize*TickSize);
						LowRange[0] = (High[0] - 8*nRangeSize* TickSize);
                        MidRange[0] = dHigh - 4 * nRangeSize*TickSize;
                        UpperRange[0] = dHigh - nRangeSize * TickSize;
                        LowerRange[0] = dLow + nRangeSize * TickSize;
                        UpperMid[0] = dHigh - 3 * nRangeSize*TickSize;
                        LowerMid[0] = dLow + 3 * nRangeSize*TickSize;
						UpperHalf[0] = dHigh - 2 * nRangeSize*TickSize;
						LowerHalf[0] = dLow + 2 * nRangeSize*TickSize;


						if (bDisplayRegionBackGround)
						{
							NinjaTrader.NinjaScript.DrawingTools.Draw.Region(this, "Upper", 0, CurrentBar, TopRange, UpperRange, System.Windows.Media.Brushes.Transparent, pUpperBandColor, nRegionOpacity,0);
							NinjaTrader.NinjaScript.DrawingTools.Draw.Region(this, "Lower", 0, CurrentBar, LowRange, LowerRange,System.Windows.Media.Brushes.Transparent,pLowerBandColor,nRegionOpacity,0);
							NinjaTrader.NinjaScript.DrawingTools.Draw.Region(this, "Mid", 0, CurrentBar, UpperMid, LowerMid,System.Windows.Media.Brushes.Transparent,pMidBandRegionColor,nRegionOpacity,0);
						}
					}
					else if (dLow > Low[0])
					{
						dLow = Low[0];
						LowRange[0] = Low[0];
						TopRange[0] = (Low[0] + 8 * nRangeSize*TickSize);
                        dHigh = (Low[0] + 8 * nRangeSize*TickSize);
                        MidRange[0] = dLow + 4 * nRangeSize*TickSize;
                        UpperRange[0] = dHigh - nRangeSize * TickSize;
                        LowerRange[0] = dLow + nRangeSize * TickSize;
                        UpperMid[0] = dHigh - 3 * nRangeSize*TickSize;
                        LowerMid[0] = dLow + 3 * nRangeSize*TickSize;
						UpperHalf[0] = dHigh - 2 * nRangeSize*TickSize;
						LowerHalf[0] = dLow + 2 * nRangeSize*TickSize;

						if (bDisplayRegionBackGround)
						{
							NinjaTrader.NinjaScript.DrawingTools.Draw.Region(this, "Upper", 0, CurrentBar, TopRange, UpperRange, System.Windows.Media.Brushes.Transparent, pUpperBandColor, nRegionOpacity,0);
							NinjaTrader.NinjaScript.DrawingTools.Draw.Region(this, "Lower", 0, CurrentBar, LowRange, LowerRange,System.Windows.Media.Brushes.Transparent,pLowerBandColor,nRegionOpacity,0);
							NinjaTrader.NinjaScript.DrawingTools.Draw.Region(this, "Mid", 0, CurrentBar, UpperMid, LowerMid,System.Windows.Media.Brushes.Transparent,pMidBandRegionColor,nRegionOpacity,0);
						}
					}
					else
					{
						// When neither edge breaks, the same levels are written again on this bar,
						// so each box series has a value on every bar; the reads of MidRange[1],
						// UpperMid[0] and the other levels below rely on that.
						TopRange[0] = dHigh;
						LowRange[0] = dLow;
                        MidRange[0] = dHigh - 4 * nRangeSize*TickSize;
                        UpperRange[0] = dHigh - nRangeSize * TickSize;
                        LowerRange[0] = dLow + nRangeSize * TickSize;
                        UpperMid[0] = dHigh - 3 * nRangeSize*TickSize;
                        LowerMid[0] = dLow + 3 * nRangeSize*TickSize;
						UpperHalf[0] = dHigh - 2 * nRangeSize*TickSize;
						LowerHalf[0] = dLow + 2 * nRangeSize*TickSize;

						if (bDisplayRegionBackGround)
						{
							NinjaTrader.NinjaScript.DrawingTools.Draw.Region(this, "Upper", 0, CurrentBar, TopRange, UpperRange, System.Windows.Media.Brushes.Transparent, pUpperBandColor, nRegionOpacity,0);
							NinjaTrader.NinjaScript.DrawingTools.Draw.Region(this, "Lower", 0, CurrentBar, LowRange, LowerRange,System.Windows.Media.Brushes.Transparent,pLowerBandColor,nRegionOpacity,0);
							NinjaTrader.NinjaScript.DrawingTools.Draw.Region(this, "Mid", 0, CurrentBar, UpperMid, LowerMid,System.Windows.Media.Brushes.Transparent,pMidBandRegionColor,nRegionOpacity,0);
						}
					}

					// The red zone ends once the bar's low is at or above UpperMid. Example:
					// UpperMid 96 and a low of 96.25 return the zone to white, and the white block
					// below can move it on again in the same call.
					if (bRedActivated)
					{
						if (Low[0] >= UpperMid[0])
						{
							bRedActivated = false;
							bWhiteActivated = true;
						}
						if (bDisplayMidBand)
						{
							#region Display Hive Colors
							// Mid-band colour in the red zone: the down colour while the midline
							// falls, the up-consolidation colour while it rises.
							if (!bMidbandUpTrend)
								PlotBrushes[2][0] = pMidBandDownTrendColor;
							else 
								PlotBrushes[2][0] = pMidBandUpTrendConsolidationColor;
							#endregion
						}
					}

					// The green zone ends once the low reaches LowerHalf, for example 91.5 in a
					// box from 88.5 to 100.5.
					if (bGreenActivated)
					{
						if (Low[0] <= LowerHalf[0])
						{
							bGreenActivated = false;
							bWhiteActivated = true;
						}
						if (bDisplayMidBand)
						{
							// Green zone colour: the up colour while the midline rises, the
							// down-consolidation colour while it falls.
							if (bMidbandUpTrend)
								PlotBrushes[2][0] = MidBandUpTrendColor;
							else 
								PlotBrushes[2][0] = pMidBandDownTrendConsolidationColor;
						}
					}

					// bMidbandUpTrend still holds the previous bar's direction here, set at the
					// end of the last call. In an up trend, green needs the whole bar above
					// UpperRange and red the whole bar below LowerRange; in a down trend the close
					// decides both. Example with UpperRange 99 and LowerRange 90: in a down trend,
					// a close of 99.25 turns the zone green.
					if (bWhiteActivated)
					{
						//RANGE 
						#region WAIT FOR CANDLE OPEN BELOW UPPER ZONE
						if (Low[0] > UpperRange[0] && bMidbandUpTrend)
						{
							bWhiteActivated = false;
							bGreenActivated = true;
						}
						#endregion
						
						#region CLOSES ABOVE UPPER ZONE
						if (Close[0] > UpperRange[0] && !bMidbandUpTrend )
						{
							bWhiteActivated = false;
							bGreenActivated = true;
						}
						#endregion

						#region CLOSES BELOW LOWER ZONE
						if (Close[0] < LowerRange[0] && !bMidbandUpTrend)
						{
							bRedActivated = true;
                            bWhiteActivated = false;
						}
						#endregion

						#region OPENS ABOVE LOWER ZONE
						if (High[0] < LowerRange[0] && bMidbandUpTrend)
						{
							bRedActivated = true;
                            bWhiteActivated = false;
						}
						
						#endregion
						
						// Neutral colouring. Because this block follows the red and green ones, it
						// overrides their colour on a bar where the zone has just returned to
						// white.
						if (bDisplayMidBand)
						{
							#region Display Midband Colors
							if (bMidbandUpTrend)
								PlotBrushes[2][0] = pMidBandUpTrendConsolidationColor;
							else 
								PlotBrushes[2][0] = pMidBandDownTrendConsolidationColor;

							#endregion
						}
					}

					// The stock brushes are frozen, so the colour is cloned before its opacity is
					// set and frozen again before use. The opacity is TrendBackgroundOpacity /
					// 100, so 20 gives 0.2, or 0 when the background is switched off.
					if (bRedActivated)
					{
						BackBrush						= System.Windows.Media.Brushes.Red;
						Brush brush						= BackBrush.Clone();
						
						if (bShowTrendBackground)
							brush.Opacity				= nTrendBackgroundOpacity / 100d;
						else
							brush.Opacity				= 0;
						
						brush.Freeze();
						BackBrush						= brush;
					}

					if (bWhiteActivated)
					{
						// Neutral zone: the clone of Transparent leaves the background clear
						// whatever the opacity.
						BackBrush						= System.Windows.Media.Brushes.Transparent;
						Brush brush						= BackBrush.Clone();

						if (bShowTrendBackground)
							brush.Opacity				= nTrendBackgroundOpacity / 100d;
						else
							brush.Opacity				= 0;
						
						brush.Freeze();
						BackBrush						= brush;
					}
					if (bGreenActivated)
					{
						BackBrush						= System.Windows.Media.Brushes.Green;
						Brush brush						= BackBrush.Clone();
						
						if (bShowTrendBackground)
							brush.Opacity				= nTrendBackgroundOpacity / 100d;
						else
							brush.Opacity				= 0;
						
						brush.Freeze();
						BackBrush						= brush;
					}

					#region CANDLE DOWN TREND
					// Candle colour machine: one branch runs per bar, chosen by the previous bar's
					// midline direction and the current colour flag, so a change of flag shows in
					// the branch choice on the next bar. Bars are painted only when
					// ShowCandleColors or ShowCandleOutline is on, but the flags advance either
					// way. In this branch, with a falling midline, red turns yellow once the close
					// is above LowerMid.
					if (!bMidbandUpTrend && bCandleColorRed)
					{
						if (Close[0] > LowerMid[0])
						{
							bCandleColorRed = false;
							bCandleColorYellow = true;
							
							if (bShowCandleColors)
								BarBrushes[0] = pTransitionCandleColor;
							if (bShowCandleOutline)
								CandleOutlineBrushes[0] = pTransitionCandleColor;
						}
						else
						{
							if (bShowCandleColors)
								BarBrushes[0] = pDownCandleColor;
							if (bShowCandleOutline)
								CandleOutlineBrushes[0] = pDownCandleColor;
						}
					}
					else
					{
						#region CANDLE UP TREND
						// With a rising midline and a red flag, the flag turns yellow when the
						// close reaches LowerMid while the zone is red, or when the close is above
						// MidRange while the zone is white.
						if (bMidbandUpTrend && bCandleColorRed)
						{				
							if (Close[0] >= LowerMid[0] && bRedActivated)
							{
								bCandleColorRed = false;
								bCandleColorYellow = true;
								
								if (bShowCandleColors)
									BarBrushes[0] = pTransitionCandleColor;
								if (bShowCandleOutline)
									CandleOutlineBrushes[0] = pTransitionCandleColor;
							}
							
							if (bWhiteActivated && Close[0] > MidRange[0])
							{
								bCandleColorRed = false;
								bCandleColorYellow = true;
								if (bShowCandleColors)
									BarBrushes[0] = pDownCandleColor;
								if (bShowCandleOutline)
									CandleOutlineBrushes[0] = pDownCandleColor;
							}
							else
							{
								if (bShowCandleColors)
									BarBrushes[0] = pDownCandleColor;
								if (bShowCandleOutline)
									CandleOutlineBrushes[0] = pDownCandleColor;
							}
						}
						#endregion
						else
						{
							#region CANDLE DOWN TREND YELLOW
							
							// With a falling midline and a yellow flag, the first passing test
							// wins. Blue needs the low above MidRange in the red zone or the close
							// above UpperHalf in the white zone; red needs the close below
							// LowerMid in the red zone; otherwise the flag stays yellow.
							if (!bMidbandUpTrend && bCandleColorYellow)
							{
								if (Low[0] > MidRange[0] && bRedActivated)
								{
									bCandleColorRed = false;
									bCandleColorYellow = false;
									bCandleColorBlue = true;
									if (bShowCandleColors)
										BarBrushes[0] = pUpCandleColor;
									if (bShowCandleOutline)
										CandleOutlineBrushes[0] = pUpCandleColor;
								}
								else if (Close[0] > UpperHalf[0] && bWhiteActivated )
								{
									bCandleColorRed = false;
									bCandleColorYellow = false;
									bCandleColorBlue = true;
									if (bShowCandleColors)
										BarBrushes[0] = pUpCandleColor;
									if (bShowCandleOutline)
									CandleOutlineBrushes[0] = pUpCandleColor;
								}
								else if (Close[0] < LowerMid[0] && bRedActivated)
								{
									bCandleColorRed = true;
									bCandleColorYellow = false;
									bCandleColorBlue = false;
									if (bShowCandleColors)
										BarBrushes[0] = pDownCandleColor;
									if (bShowCandleOutline)
											CandleOutlineBrushes[0] = pDownCandleColor;
								}
								else
								{
									if (bShowCandleColors)
										BarBrushes[0] = pTransitionCandleColor;
									if (bShowCandleOutline)
											CandleOutlineBrushes[0] = pTransitionCandleColor;
								}
							}
							#endregion
							else
							{
								#region CANDLE UP TREND MIDBAND YELLOW
								// With a rising midline and a yellow flag, a close below LowerMid
								// turns the flag red before any blue test; a close above
								// UpperRange in the green zone turns it blue.
								if (bMidbandUpTrend && bCandleColorYellow)
								{
									
									if (Close[0] < LowerMid[0])
									{
										bCandleColorRed = true;
										bCandleColorYellow = false;
										bCandleColorBlue = false;
										if (bShowCandleColors)
											BarBrushes[0] = pDownCandleColor;
										if (bShowCandleOutline)
											CandleOutlineBrushes[0] = pDownCandleColor;
									}
									else if (Close[0] > UpperRange[0] && bGreenActivated)
									{
										bCandleColorRed = false;
										bCandleColorYellow = false;
										bCandleColorBlue = true;
										if (bShowCandleColors)
											BarBrushes[0] = pUpCandleColor;
										if (bShowCandleOutline)
											CandleOutlineBrushes[0] = pUpCandleColor;
									}
									else
									{
										if (bShowCandleColors)
											BarBrushes[0] = pTransitionCandleColor;
										if (bShowCandleOutline)
											CandleOutlineBrushes[0] = pTransitionCandleColor;
									}
								}
								#endregion
								else
								{
									#region CANDLE DOWN TREND 
									// With a falling midline and a blue flag, the low touching
									// MidRange drops the flag back to yellow.
									if (!bMidbandUpTrend && bCandleColorBlue)
									{

										if (Low[0] <= MidRange[0])
										{
											bCandleColorRed = false;
											bCandleColorYellow = true;
											bCandleColorBlue = false;
											if (bShowCandleColors)
												BarBrushes[0] = pTransitionCandleColor;
											if (bShowCandleOutline)
												CandleOutlineBrushes[0] = pTransitionCandleColor;
										}
										else
										{
											if (bShowCandleColors)
												BarBrushes[0] = pUpCandleColor;
											if (bShowCandleOutline)
												CandleOutlineBrushes[0] = pUpCandleColor;
										}
									}
									else
									{
										// With a rising midline and a blue flag, a close below
										// UpperMid drops the flag back to yellow.
										if (bMidbandUpTrend && bCandleColorBlue)
										{
											if (Close[0] < UpperMid[0])
											{
												bCandleColorYellow = true;
												bCandleColorBlue = false;
												bCandleColorRed = false;
												if (bShowCandleColors)
													BarBrushes[0] = pTransitionCandleColor;
												if (bShowCandleOutline)
													CandleOutlineBrushes[0] = pTransitionCandleColor;

											}
											else
											{
												if (bShowCandleColors)
													BarBrushes[0] = pUpCandleColor;
												if (bShowCandleOutline)
													CandleOutlineBrushes[0] = pUpCandleColor;
											}
										}
									}
									#endregion
								}
							}
						}
					}

					#region DRAW MIDBAND LINE

					// A single fixed tag, so the midline marker moves each bar instead of adding
					// lines; its colour follows the previous bar's midline direction.
					if (bTradeLine)
					{
						if (bMidbandUpTrend)
							NinjaTrader.NinjaScript.DrawingTools.Draw.HorizontalLine(this, "BoxLine",MidRange[0],pUpCandleColor,eTradeLineStyle,nTradeLineWidth); 							
						else
							NinjaTrader.NinjaScript.DrawingTools.Draw.HorizontalLine(this, "BoxLine",MidRange[0],pDownCandleColor,eTradeLineStyle,nTradeLineWidth); 
					}
					#endregion
					#endregion
				
				#region SWING
				if (BarsInProgress == 0)
				{	
					// A change is caught in two steps. On the bar where the Swing value differs,
					// the new value is stored and the flag is cleared; on the next bar the value
					// matches with the flag clear, and the marks are drawn once. Example: stored
					// 100, the value becomes 105 on bar k, the marks for 105 draw on bar k+1, and
					// later bars only refresh the plot. A new swing at exactly the stored price is
					// not seen as a change.
					if (dSwingHigh == Swing(nSwingSize).SwingHigh[0])
					{
						if (!bSwingHighFound)
						{
							dHigh0 = dSwingHigh;
							// bHighUp compares this swing with the previous processed swing high.
							// Since dHigh1 starts at 0, the first swing counts as higher for
							// positive prices.
							if (dHigh0 > dHigh1)
								bHighUp = true;
							else
								bHighUp = false;
							
							dHigh1 = dHigh0;
							
							n12RangeStartBar = n2SwingCurrentBar;
							
							
							// Paints the SwingHigh plot over SwingSize + 2 bars, which is bars ago
							// 0 to 16 with the default of 15.
							for (int i = 0; i <= nSwingSize +1;i++)
							{
								if (bDisplaySwing)
									SwingHigh[i] = dSwingHigh;
							}
							
							// Tags are reused from 0 once the counter passes MaxSwingPrice. With
							// 200, suffixes 0 to 200 are used, so at most 201 labels and 201
							// triangles exist and the oldest are replaced.
							if (nTriangleDownCount > nMaxSwingPrice)
									nTriangleDownCount = 0;
							
							if (bDisplaySwing)
							{
								// The label and the triangle sit 16 bars back. The label is two
								// ticks above the swing price, moved by TickOffset pixels; the
								// triangle is one tick above.
								NinjaTrader.NinjaScript.DrawingTools.Draw.Text(this, "PriceDown" + nTriangleDownCount.ToString(), false, dSwingHigh.ToString(), 16,dSwingHigh + TickSize * 2,nTickOffset,  pPatternTextColor, fBarFont, System.Windows.TextAlignment.Center, System.Windows.Media.Brushes.Transparent, System.Windows.Media.Brushes.Transparent, 0);
								NinjaTrader.NinjaScript.DrawingTools.Draw.TriangleDown(this, "TDangle" + nTriangleDownCount.ToString(),true,16,dSwingHigh + 1 * TickSize,System.Windows.Media.Brushes.Tomato);
							}
							nTriangleDownCount++;
							
							// A ray from the previous swing high to this one needs an earlier
							// swing, marked by a non-zero stored price; its fixed tag keeps only
							// the latest ray. Time[15] is always 15 bars back and does not follow
							// SwingSize.
							if (dLastSwingHigh15 != 0)
							{
								if (bShowRay)
									NinjaTrader.NinjaScript.DrawingTools.Draw.Ray(this, "Ray2",tLastSwingHigh, dLastSwingHigh15, Time[15],dSwingHigh ,pRayColor , DashStyleHelper.Solid, 3);
								
								dLastSwingHigh15 = dSwingHigh;
								tLastSwingHigh = Time[15];
							}
							else
							{
								dLastSwingHigh15 = dSwingHigh;
								tLastSwingHigh = Time[15];
							}
							
							// One fixed tag, so the range line always marks the latest swing high.
							if (bShowRangeLine)
							{
								NinjaTrader.NinjaScript.DrawingTools.Draw.HorizontalLine(this, "HILINE15", false, dSwingHigh, pRangeLineColor, DashStyleHelper.Solid, nRangeLineSize);
								dRange1 = dSwingHigh;
							}
							
							if (bShowLightning3)
							{
								// Wraps the tag suffix after SwingMaximumLines, so old zigzag tags
								// are reused.
								if (nLightning2Count > nSwingMaximumLines)
									nLightning2Count = 0;
								

								dHighCount++;
								if (dHighCount == 1)
								{
									dLowCount = 0;
									x1 = Time[0];
									x2 = tLightningTime;
									y1 = dSwingHigh;
									y2 = dLastLightningYCoord;
									dLastSwingHigh = y1;
									tOriginalTime = x2;
									dOriginalYCoord = y2;
									nOriginalLightningCount = nLightning2Count;

									if (bHighUp)
										NinjaTrader.NinjaScript.DrawingTools.Draw.Line(this, "Line" + nLightning2Count.ToString(), false, x1,y1, x2,y2, pLightningColor, DashStyleHelper.Solid, nLighntingWidth);
									else
										NinjaTrader.NinjaScript.DrawingTools.Draw.Line(this, "Line" + nLightning2Count.ToString(), false, x1,y1, x2,y2, pUpTrendLightningColor, DashStyleHelper.Solid, nLighntingWidth);
									
									nLightning2Count++;
									dLastLightningYCoord = dSwingHigh;
									tLightningTime = Time[0];
									dLastSwingHigh = dSwingHigh;
								}
								else
								{
									x1 = Time[0];
									x2 = tOriginalTime;
									y1 = dSwingHigh;
									y2 = dOriginalYCoord;
									nLightning2Count = nOriginalLightningCount;

									if (dSwingHigh > dLastSwingHigh)
									{
										if (bHighUp)
											NinjaTrader.NinjaScript.DrawingTools.Draw.Line(this, "Line" + nLightning2Count.ToString(), false, x1,y1, x2,y2, pLightningColor, DashStyleHelper.Solid, nLighntingWidth);
										else
											NinjaTrader.NinjaScript.DrawingTools.Draw.Line(this, "Line" + nLightning2Count.ToString(), false, x1,y1, x2,y2, pUpTrendLightningColor, DashStyleHelper.Solid, nLighntingWidth);	

										nLightning2Count++;
										dLastLightningYCoord = dSwingHigh;
										tLightningTime = Time[0];
										dLastSwingHigh = dSwingHigh;
									}
									else
									{
										// Leaves the counter one past the saved suffix, as after a
										// redraw, so the next line from the other side takes the
										// following tag.
										nLightning2Count++;
									}
								}

								
							}
						}
						if (bSwingHighFound)
						{
							// n2SwingCurrentBar is never assigned anywhere in this class, and
							// n12RangeStartBar only copies it, so n stays 0 and only the current
							// bar is written here.
							int n = n2SwingCurrentBar - n12RangeStartBar;
							for (int j = 0; j<= n ;j++)
							{
								if (bDisplaySwing)
									SwingHigh[j] = dSwingHigh;
							}
						}
						// Set after the handling above, so from the next bar on a match only
						// refreshes the plot.
						bSwingHighFound = true;
					}
					else
					{
						// A new swing value: it is stored now and processed on the next bar.
						dSwingHigh = Swing(nSwingSize).SwingHigh[0];
						bSwingHighFound = false;
					}
					
					// Swing lows follow the same two-step detection and drawing as the highs,
					// mirrored below the price.
					if (dSwingLow == Swing(nSwingSize).SwingLow[0])
					{
						if (!bSwingLowFound)
						{
							dLow0 = dSwingLow;
							// bLowUp is true when this low is above the previous one; as with
							// highs, the first low compares against 0.
							if (dLow0 > dLow1)
								bLowUp = true;
							else
								bLowUp = false;

							dLow1 = dLow0;
							n12RangeStartBarLow = n2SwingCurrentBar;


							for (int j = 0; j <= nSwingSize+1 ;j++)
							{
								if (bDisplaySwing)
									SwingLow[j] = dSwingLow;
							}
							
							if (nTriangleUpCount > nMaxSwingPrice)
									nTriangleUpCount = 0;
							
							if (bDisplaySwing)
							{
								
								// The label is two ticks below the low with the pixel offset
								// negated, and the triangle one tick below, both 16 bars back.
								NinjaTrader.NinjaScript.DrawingTools.Draw.Text(this, "PriceUp" + nTriangleUpCount.ToString(), false, dSwingLow.ToString(), 16,dSwingLow - TickSize * 2,-1*nTickOffset,  pPatternTextColor, fBarFont, System.Windows.TextAlignment.Center, System.Windows.Media.Brushes.Transparent, System.Windows.Media.Brushes.Transparent, 0);
								NinjaTrader.NinjaScript.DrawingTools.Draw.TriangleUp(this, "TUangle" + nTriangleUpCount.ToString(),true,16,dSwingLow  - 1*TickSize,System.Windows.Media.Brushes.Blue);
							}
							nTriangleUpCount++;
							
							// Ray1 mirrors Ray2 for swing lows, using the same fixed 15-bar time.
							if (dLastSwingLow15 != 0)
							{
								if ( bShowRay)
									NinjaTrader.NinjaScript.DrawingTools.Draw.Ray(this, "Ray1", tLastSwingLow, dLastSwingLow15, Time[15], dSwingLow  ,pRayColor , DashStyleHelper.Solid, 3);
								
								dLastSwingLow15 = dSwingLow;
								tLastSwingLow = Time[15];
							}
							else
							{
								dLastSwingLow15 = dSwingLow;
								tLastSwingLow = Time[15];
							}

							if (bShowRangeLine)
							{
								NinjaTrader.NinjaScript.DrawingTools.Draw.HorizontalLine(this, "LOLINE15", false,dSwingLow, pRangeLineColor, DashStyleHelper.Solid, nRangeLineSize);
								dRange2 = dSwingLow;
							}
							
							// Mirror of the high-side zigzag: a run of lower lows redraws the
							// saved line, and a higher low in the run leaves it as it is.
							if (bShowLightning3)
							{
								dLowCount++;
								if (dLowCount == 1)
								{
									dHighCount = 0;
									x1 = Time[0];
									x2 = tLightningTime;
									y1 = dSwingLow;
									y2 = dLastLightningYCoord;
									tOriginalTime = x2;
									dOriginalYCoord = y2;
									nOriginalLightningCount = nLightning2Count;

									if (bLowUp)
										NinjaTrader.NinjaScript.DrawingTools.Draw.Line(this, "Line" + nLightning2Count.ToString(), false, x1,y1, x2,y2, pLightningColor, DashStyleHelper.Solid, nLighntingWidth);
									else
										NinjaTrader.NinjaScript.DrawingTools.Draw.Line(this, "Line" + nLightning2Count.ToString(), false, x1,y1, x2,y2, pUpTrendLightningColor, DashStyleHelper.Solid, nLighntingWidth);
									
									nLightning2Count++;
									dLastLightningYCoord = dSwingLow;
									tLightningTime = Time[0];
									dLastSwingLow = dSwingLow;
								}
								else
								{
									x1 = Time[0];
									x2 = tOriginalTime;
									y1 = dSwingLow;
									y2 = dOriginalYCoord;
									nLightning2Count = nOriginalLightningCount;

									if (dSwingLow < dLastSwingLow)
									{
										if (bLowUp)
											NinjaTrader.NinjaScript.DrawingTools.Draw.Line(this, "Line" + nLightning2Count.ToString(), false, x1,y1, x2,y2, pLightningColor, DashStyleHelper.Solid, nLighntingWidth);
										else
											NinjaTrader.NinjaScript.DrawingTools.Draw.Line(this, "Line" + nLightning2Count.ToString(), false, x1,y1, x2,y2, pUpTrendLightningColor, DashStyleHelper.Solid, nLighntingWidth);
										

										nLightning2Count++;
										dLastLightningYCoord = dSwingLow;
										tLightningTime = Time[0];
										dLastSwingLow = dSwingLow;
									}
									else
									{
										nLightning2Count++;
									}
								}
							}
						}
						if (bSwingLowFound)
						{
							
							// As on the high side, n12RangeStartBarLow copies n2SwingCurrentBar,
							// so n is 0 and only the current bar is written.
							int n = n2SwingCurrentBar - n12RangeStartBarLow;
							for (int j = 0; j<= n ;j++)
							{
								if (bDisplaySwing)
									SwingLow[j] = dSwingLow;
							}
						}
						bSwingLowFound = true;
					}
					else
					{
						dSwingLow = Swing(nSwingSize).SwingLow[0];
						bSwingLowFound = false;
					}

				}
				
				if (BarsInProgress == 0)
				{
					// Midline direction for the next bar's zone and colour logic: a rising
					// MidRange means up, a falling one means down, and an unchanged box keeps the
					// previous direction. Example: MidRange 94.5 after 94 sets up, and a later bar
					// at 94.5 keeps it up.
					if ( MidRange[0] > MidRange[1] )
						bMidbandUpTrend = true;
					else if ( MidRange[0] < MidRange[1])
						bMidbandUpTrend = false;
				}
				#endregion
				}
			}
			#endregion
				
				#region TARGETS
				// Bearish pivot: a rising bar followed by a falling one whose high lies between
				// two ticks under MidRange and UpperMid, while the midline falls. Unlike the zone
				// logic, this test sees this bar's direction. Example: MidRange 94.5, UpperMid 96
				// and tick 0.25 accept highs from 94 to 96; the square goes one tick above the
				// high.
				if (Open[1] < Close[1] && Open[0] > Close[0] 
				    && (MidRange[0] - 2 * TickSize <= High[0])
				    && UpperMid[0] >= High[0]
				    && !bMidbandUpTrend)
        		{
					if (bDisplaySquare)
						NinjaTrader.NinjaScript.DrawingTools.Draw.Square(this, "Hit" + CurrentBar.ToString(), false, 0, High[0] + 1 * TickSize, pPivotSwingLowColor, true);
					
					// The ellipse runs from one bar back to one bar ahead, one tick beyond the
					// bar's high and low.
					if (bDisplayPivotOval)
						NinjaTrader.NinjaScript.DrawingTools.Draw.Ellipse(this, "HitE"  + CurrentBar.ToString(), 1, High[0] + 1 * TickSize,-1, Low[0] - 1 * TickSize,pPivotSwingLowColor, true);
				}
				
				// Bullish pivot: a falling bar followed by a rising one whose low lies between
				// LowerMid and two ticks above MidRange, while the midline rises; the square goes
				// one tick below the low.
				if (Open[1] > Close[1] && Open[0] < Close[0] 
				    && (MidRange[0] + 2 * TickSize >= Low[0])
				    && (LowerMid[0] <= Low[0])
				    && bMidbandUpTrend)
        		{
					if (bDisplaySquare)
						NinjaTrader.NinjaScript.DrawingTools.Draw.Square(this, "Hit" + CurrentBar.ToString(), false, 0, Low[0] - 1 * TickSize, pPivotSwingHighColor, true);
					
					if (bDisplayPivotOval)
						NinjaTrader.NinjaScript.DrawingTools.Draw.Ellipse(this, "HitE"  + CurrentBar.ToString(), 1, High[0] + 1 * TickSize,-1, Low[0] - 1 * TickSize,pPivotSwingHighColor, true);
				}
				
				// Same test and drawing as the bullish pivot, gated by the green zone instead of
				// the midline. Tags are per bar, so a bar that passes both tests ends with one
				// square and one ellipse.
				if (Open[1] > Close[1] && Open[0] < Close[0] 
				    && (MidRange[0] + 2 *TickSize >= Low[0])
				    && LowerMid[0] <= Low[0]
				    && bGreenActivated)
        		{
					if (bDisplaySquare)
						NinjaTrader.NinjaScript.DrawingTools.Draw.Square(this, "Hit" + CurrentBar.ToString(), false, 0, Low[0] - 1 * TickSize, pPivotSwingHighColor, true);
					
					if (bDisplayPivotOval)
						NinjaTrader.NinjaScript.DrawingTools.Draw.Ellipse(this, "HitE"  + CurrentBar.ToString(), 1, High[0] + 1 * TickSize,-1, Low[0] - 1 * TickSize,pPivotSwingHighColor, true);
				}
				
				// The bearish test again, gated by the red zone; it shares the per-bar tag with
				// the first test.
				if (Open[1] < Close[1] && Open[0] > Close[0] 
				    && (MidRange[0] - 2 * TickSize <= High[0])
				    && UpperMid[0] >= High[0]
				 	&& bRedActivated)
        		{
					if (bDisplaySquare)
						NinjaTrader.NinjaScript.DrawingTools.Draw.Square(this, "Hit" + CurrentBar.ToString(), false, 0, High[0] + 1 * TickSize, pPivotSwingLowColor, true);
					
					if (bDisplayPivotOval)
						NinjaTrader.NinjaScript.DrawingTools.Draw.Ellipse(this, "HitE"  + CurrentBar.ToString(), 1, High[0] + 1 * TickSize,-1, Low[0] - 1 * TickSize,pPivotSwingLowColor, true);
				}
				
				#endregion
				
				// The trend tracker runs on primary bars only. It uses dLowerBand and dUpperBand,
				// which are last set by the 1-minute series.
				CallTrendTracker();
			}
			
			#region ATR TREND
			// The 1-minute series only refreshes the bands; nothing is plotted on its updates.
			if (BarsInProgress == 1)
			{
				CallTrendTrackerCalculation();
			}
			#endregion
        }

		#region Mid Band
        /// <summary>
        /// Read in Configure, so a change shows once the indicator is configured again; it only
        /// switches the UpperHalf and LowerHalf lines.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Display Region Lines", GroupName = "Mid Band", Order = 0)]
        public bool DisplayLines
        {
            get {return bDisplayLines;}
            set {bDisplayLines = value;}
        }
		
		/// <summary>
		/// The brush is excluded from XML, and the hidden string property below round-trips the
		/// colour through BrushToString and StringToBrush so it is saved with the workspace. Each
		/// colour property below uses the same pairing.
		/// </summary>
		[XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Upper Region Color", GroupName = "Mid Band", Order = 1)]
		public System.Windows.Media.Brush		UpperRegionLineColor	{ get { return pUpperRegionLineColor; }	set { pUpperRegionLineColor = value; }	}
		[Browsable(false)]
		public string pUpperRegionLineColorSerialize 	
		{ 	
			get {return Gui.Serialize.BrushToString(pUpperRegionLineColor); }			
			set { pUpperRegionLineColor = Gui.Serialize.StringToBrush(value); }
		}
		
		[XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Lower Region Color", GroupName = "Mid Band", Order = 2)]
		public System.Windows.Media.Brush		LowerRegionLineColor	{ get { return pLowerRegionLineColor; }	set { pLowerRegionLineColor = value; }	}
		[Browsable(false)]
		public string pLowerRegionLineColorSerialize 	
		{ 	
			get {return Gui.Serialize.BrushToString(pLowerRegionLineColor); }			
			set { pLowerRegionLineColor = Gui.Serialize.StringToBrush(value); }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Midband", GroupName = "Mid Band", Order = 3)]
        public bool DisplayMidBand
        {
            get {return bDisplayMidBand;}
            set {bDisplayMidBand = value;}
        }
		
		/// <summary>
		/// Used for the green zone's rising midline.
		/// </summary>
		[XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name = "MidBand UpTrend Color", GroupName = "Mid Band", Order = 4)]
		public System.Windows.Media.Brush		MidBandUpTrendColor	{ get { return pMidBandUpTrendColor; }	set { pMidBandUpTrendColor = value; }	}
		[Browsable(false)]
		public string pMidBandUpTrendColorSerialize 	
		{ 	
			get {return Gui.Serialize.BrushToString(pMidBandUpTrendColor); }			
			set { pMidBandUpTrendColor = Gui.Serialize.StringToBrush(value); }
		}
		
		[XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name = "MidBand UpTrend Consolidation Color", GroupName = "Mid Band", Order = 5)]
		public System.Windows.Media.Brush		MidBandUpTrendConsolidationColor	{ get { return pMidBandUpTrendConsolidationColor; }	set { pMidBandUpTrendConsolidationColor = value; }	}
		[Browsable(false)]
		public string pMidBandUpTrendConsolidationColorSerialize 	
		{ 	
			get {return Gui.Serialize.BrushToString(pMidBandUpTrendConsolidationColor); }			
			set { pMidBandUpTrendConsolidationColor = Gui.Serialize.StringToBrush(value); }
		}
		
		[XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name = "MidBand DownTrend Color", GroupName = "Mid Band", Order = 6)]
		public System.Windows.Media.Brush		MidBandDownTrendColor	{ get { return pMidBandDownTrendColor; }	set { pMidBandDownTrendColor = value; }	}
		[Browsable(false)]
		public string pMidBandDownTrendColorSerialize 	
		{ 	
			get {return Gui.Serialize.BrushToString(pMidBandDownTrendColor); }			
			set { pMidBandDownTrendColor = Gui.Serialize.StringToBrush(value); }
		}
		
				
		[XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name = "MidBand DownTrend Consolidation Color", GroupName = "Mid Band", Order = 7)]
		public System.Windows.Media.Brush		MidBandDownTrendConsolidationColor	{ get { return pMidBandDownTrendConsolidationColor; }	set { pMidBandDownTrendConsolidationColor = value; }	}
		[Browsable(false)]
		public string pMidBandDownTrendConsolidationColorSerialize 	
		{ 	
			get {return Gui.Serialize.BrushToString(pMidBandDownTrendConsolidationColor); }			
			set { pMidBandDownTrendConsolidationColor = Gui.Serialize.StringToBrush(value); }
		}

		#endregion

		#region Trend Background
		[Display(ResourceType = typeof(Custom.Resource), Name = "Show Trend Background", GroupName = "Trend Background", Order = 1)]
		public bool ShowTrendBackground
		{
			get { return bShowTrendBackground;}
			set { bShowTrendBackground = value;}
		}

		/// <summary>
		/// Negative input becomes 0; values above 100 are kept and are still divided by 100 for the
		/// brush opacity.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Background Opacity (0 - 100)", GroupName = "Trend Background", Order = 2)]
		public int TrendBackgroundOpacity
		{
			get { return nTrendBackgroundOpacity;}
			set { nTrendBackgroundOpacity = Math.Max(0, value);}
		}
		#endregion

		#region Range
		[XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Upper Band Color", GroupName = "Range", Order = 5)]
		public System.Windows.Media.Brush		UpperBandColor	{ get { return pUpperBandColor; }	set { pUpperBandColor = value; }	}
		[Browsable(false)]
		public string pUpperBandColorSerialize 	
		{ 	
			get {return Gui.Serialize.BrushToString(pUpperBandColor); }			
			set { pUpperBandColor = Gui.Serialize.StringToBrush(value); }
		}
		
		[XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Mid Band Color", GroupName = "Range", Order = 6)]
		public System.Windows.Media.Brush		MidBandRegionColor	{ get { return pMidBandRegionColor; }	set { pMidBandRegionColor = value; }	}
		[Browsable(false)]
		public string pMidBandRegionColorSerialize 	
		{ 	
			get {return Gui.Serialize.BrushToString(pMidBandRegionColor); }			
			set { pMidBandRegionColor = Gui.Serialize.StringToBrush(value); }
		}
		
		[XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Lower Band Color", GroupName = "Range", Order = 7)]
		public System.Windows.Media.Brush		LowerBandColor	{ get { return pLowerBandColor; }	set { pLowerBandColor = value; }	}
		[Browsable(false)]
		public string pLowerBandColorSerialize 	
		{ 	
			get {return Gui.Serialize.BrushToString(pLowerBandColor); }			
			set { pLowerBandColor = Gui.Serialize.StringToBrush(value); }
		}
		
		/// <summary>
		/// Passed as the area opacity of the Upper, Lower and Mid regions; negative input becomes
		/// 0.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Region Opacity (0 - 100)", GroupName = "Range", Order = 4)]
		public int RegionOpacity
		{
			get { return nRegionOpacity;}
			set { nRegionOpacity = Math.Max(0, value);}
		}
		
		
	
		
		#region Plots
		/// <summary>
		/// Each accessor's Values index must match the AddPlot order in SetDefaults. Reordering the
		/// plots there shifts every series here and the Plots indexes used in Configure.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public NinjaTrader.NinjaScript.Series<double>    	TopRange    	{ get { return Values[0]; } }
		[Browsable(false)]
		[XmlIgnore]
		public NinjaTrader.NinjaScript.Series<double>    	LowRange    	{ get { return Values[1]; } }
		[Browsable(false)]
		[XmlIgnore]
		public NinjaTrader.NinjaScript.Series<double>    	MidRange    	{ get { return Values[2]; } }
		[Browsable(false)]
		[XmlIgnore]
		public NinjaTrader.NinjaScript.Series<double>		UpperRange		{ get { return Values[3]; } }
		[Browsable(false)]
		[XmlIgnore]
		public NinjaTrader.NinjaScript.Series<double>		LowerRange  	{ get { return Values[4]; } }
		[Browsable(false)]
		[XmlIgnore]
		public NinjaTrader.NinjaScript.Series<double>    	UpperMid    	{ get { return Values[5]; } }
		[Browsable(false)]
		[XmlIgnore]
		public NinjaTrader.NinjaScript.Series<double>    	LowerMid    	{ get { return Values[6]; } }
		[Browsable(false)]
		[XmlIgnore]
		public NinjaTrader.NinjaScript.Series<double>		UpperHalf		{ get { return Values[7]; } }
		[Browsable(false)]
		[XmlIgnore]
		public NinjaTrader.NinjaScript.Series<double>    	LowerHalf    	{ get { return Values[8]; } }
		/// <summary>
		/// Filled by the swing loops, which write values up to SwingSize + 1 bars back.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public NinjaTrader.NinjaScript.Series<double>    	SwingHigh    	{ get { return Values[9]; } }
		[Browsable(false)]
		[XmlIgnore]
		public NinjaTrader.NinjaScript.Series<double>		SwingLow		{ get { return Values[10]; } }
		/// <summary>
		/// Coloured per bar through PlotBrushes[11] by the momentum tests.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public NinjaTrader.NinjaScript.Series<double>		TrendLine		{ get { return Values[11]; } }
		/// <summary>
		/// CloudLineA and CloudLineB are written only while ShowEntryExit is on, and the crossing
		/// logic reads them on the same bar.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public NinjaTrader.NinjaScript.Series<double>    	CloudLineA    	{ get { return Values[12]; } }
		[Browsable(false)]
		[XmlIgnore]
		public NinjaTrader.NinjaScript.Series<double>    	CloudLineB    	{ get { return Values[13]; } }

		#endregion
		#endregion
		#region Range Line
		/// <summary>
		/// Gates the HILINE15 and LOLINE15 lines at the latest swing high and low.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Show Range Line", GroupName = "Range Line", Order = 0)]
		public bool ShowRangeLine
		{
			get { return bShowRangeLine;}
			set { bShowRangeLine = value;}
		}
		
		[XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Range Line Color", GroupName = "Range Line", Order = 1)]
		public System.Windows.Media.Brush		RangeLineColor	{ get { return pRangeLineColor; }	set { pRangeLineColor = value; }	}
		[Browsable(false)]
		public string pRangeLineColorSerialize 	
		{ 	
			get {return Gui.Serialize.BrushToString(pRangeLineColor); }			
			set { pRangeLineColor = Gui.Serialize.StringToBrush(value); }
		}
		
		/// <summary>
		/// At least 1.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Range Line Width", GroupName = "Range Line", Order = 2)]
		public int RangeLineSize
		{	
			get { return nRangeLineSize; }
			set { nRangeLineSize = Math.Max(1, value); }
		}
		
		[XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Tight Region Color", GroupName = "Range Line", Order = 3)]
		public System.Windows.Media.Brush		TightRegionColor	{ get { return pTightRegionColor; }	set { pTightRegionColor = value; }	}
		[Browsable(false)]
		public string pTightRegionColorSerialize 	
		{ 	
			get {return Gui.Serialize.BrushToString(pTightRegionColor); }			
			set { pTightRegionColor = Gui.Serialize.StringToBrush(value); }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name = "Tight Range Tick Size", GroupName = "Range Line", Order = 4)]
		public int TightRangeSize
		{
			get { return nTightRangeSize; }
			set { nTightRangeSize = Math.Max(1, value); }
		}
		
		[XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Medium Range Color", GroupName = "Range Line", Order = 5)]
		public System.Windows.Media.Brush		MediumRangeColor	{ get { return pMediumRangeColor; }	set { pMediumRangeColor = value; }	}
		[Browsable(false)]
		public string pMediumRangeColorSerialize 	
		{ 	
			get {return Gui.Serialize.BrushToString(pMediumRangeColor); }			
			set { pMediumRangeColor = Gui.Serialize.StringToBrush(value); }
		}
		
		
		[Display(ResourceType = typeof(Custom.Resource), Name = "Medium Range Tick Size", GroupName = "Range Line", Order = 6)]
		public int MediumRangeTickSize
		{
			get { return nMediumRangeTickSize; }
			set { nMediumRangeTickSize = Math.Max(1, value); }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name = "Range Opacity (0-100)", GroupName = "Range Line", Order = 7)]
		public int RangeOpacity
		{
			get { return nRangeOpacity;}
			set { nRangeOpacity = Math.Max(0, value);}
		}	
		#endregion
		#region Swing
		/// <summary>
		/// Hidden from the property grid, so the default 15 normally applies. It sets the Swing
		/// strength used for detection and the length of the swing plot segments.
		/// </summary>
		[Browsable(false)]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Cloud Opacity", GroupName = "Cloud Color", Order = 2)]
		public int SwingSize
		{
			get { return nSwingSize; }
			set { nSwingSize = Math.Max(1, value); }
		}
		#region TRENDLINE
		/// <summary>
		/// Turns the zigzag lines between alternating swing highs and lows on or off.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Show Swing Trend Line", GroupName = "TrendLine", Order = 1)]
		public bool ShowLightning3
		{
			get { return bShowLightning3;}
			set { bShowLightning3 = value;}
		}
		
		/// <summary>
		/// Used when the new swing is above the previous one of its side; UpTrendLightningColor is
		/// used otherwise.
		/// </summary>
		[XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name = "DownTrend Line  Color", GroupName = "TrendLine", Order = 2)]
		public System.Windows.Media.Brush		LightningColor	{ get { return pLightningColor; }	set { pLightningColor = value; }	}
		[Browsable(false)]
		public string pLightningColorSerialize 	
		{ 	
			get {return Gui.Serialize.BrushToString(pLightningColor); }			
			set { pLightningColor = Gui.Serialize.StringToBrush(value); }
		}
		
		[XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name = "UpTrend Line  Color", GroupName = "TrendLine", Order = 3)]
		public System.Windows.Media.Brush		UpTrendLightningColor	{ get { return pUpTrendLightningColor; }	set { pUpTrendLightningColor = value; }	}
		[Browsable(false)]
		public string pUpTrendLightningColorSerialize 	
		{ 	
			get {return Gui.Serialize.BrushToString(pUpTrendLightningColor); }			
			set { pUpTrendLightningColor = Gui.Serialize.StringToBrush(value); }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name = "Line Width", GroupName = "TrendLine", Order = 3)]
		public int LighntingWidth
		{	
			get { return nLighntingWidth; }
			set { nLighntingWidth = Math.Max(1, value); }
		}
		
		/// <summary>
		/// At least 1.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Maximum Number of Lines", GroupName = "TrendLine", Order = 4)]
		public int SwingMaximumLines
		{
			get { return nSwingMaximumLines;}
			set { nSwingMaximumLines = Math.Max(1, value);}
		}		
		
		#endregion
		
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Swing", GroupName = "Swing", Order = 0)]
		public bool DisplaySwing
		{
			get { return bDisplaySwing;}
			set { bDisplaySwing = value;}
		}
		
		
		[XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Swing Up Color", GroupName = "Swing", Order = 1)]
		public System.Windows.Media.Brush		SwingUpColor	{ get { return pSwingUpColor; }	set { pSwingUpColor = value; }	}
		[Browsable(false)]
		public string pSwingUpColorSerialize 	
		{ 	
			get {return Gui.Serialize.BrushToString(pSwingUpColor); }			
			set { pSwingUpColor = Gui.Serialize.StringToBrush(value); }
		}
		
		[XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Swing Down Color", GroupName = "Swing", Order = 2)]
		public System.Windows.Media.Brush		SwingDownColor	{ get { return pSwingDownColor; }	set { pSwingDownColor = value; }	}
		[Browsable(false)]
		public string pSwingDownColorSerialize 	
		{ 	
			get {return Gui.Serialize.BrushToString(pSwingDownColor); }			
			set { pSwingDownColor = Gui.Serialize.StringToBrush(value); }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name = "Swing Line Style", GroupName = "Swing", Order = 3)]
		public DashStyleHelper	SwingLineStyle		{ get { return eSwingLineStyle; }	set { eSwingLineStyle = value; }	}
		
		[Display(ResourceType = typeof(Custom.Resource), Name = "Swing Line Width", GroupName = "Swing", Order = 4)]
		public int SwingLineWidth
		{
			get { return nSwingLineWidth; }
			set { nSwingLineWidth = Math.Max(1, value); }
		}
		
		/// <summary>
		/// Example: 200 allows tag suffixes 0 to 200 on each side before reuse.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Max Swing Prices", GroupName = "Swing", Order = 5)]
		public int MaxSwingPrice
		{
			get { return nMaxSwingPrice; }
			set { nMaxSwingPrice = Math.Max(1, value); }
		}		

		
		#endregion
		#region FONT
		/// <summary>
		/// Text colour of the swing price labels.
		/// </summary>
		[Display(	Name = "Font Parameters", 
			Description = "", 
			GroupName = "Font Parameters")]
		
		[XmlIgnore()]
		public System.Windows.Media.Brush		patternTextColor	{ get { return pPatternTextColor; }	set { pPatternTextColor = value; }	}
		[Browsable(false)]
		public string epPatternTextColorSerialize 	
		{ 	
			get {return Gui.Serialize.BrushToString(pPatternTextColor); }			
			set { pPatternTextColor = Gui.Serialize.StringToBrush(value); }
		}
		
		/// <summary>
		/// Read in Configure to rebuild the label font; at least 1.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Font Size", GroupName = "Font Parameters", Order = 2)]
		public int FontSize
		{
			get { return nFontSize; }
			set { nFontSize = Math.Max(1, value); }
		}
		

		/// <summary>
		/// At least 1, so labels always sit at least one pixel off their anchor.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Offset", GroupName = "Font Parameters", Order = 2)]
		public int TickOffset
		{
			get { return nTickOffset; }
			set { nTickOffset = Math.Max(1, value); }
		}
		
		#endregion
		#region CANDLE COLOR
		/// <summary>
		/// Hidden and false by default, so the colour machine normally leaves candle outlines
		/// alone.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Show Candle Outline Color", GroupName = "Candle Colors", Order = 0)]
		[Browsable(false)]
		public bool ShowCandleOutline
		{
			get { return bShowCandleOutline;}
			set { bShowCandleOutline = value;}
		}
		
		/// <summary>
		/// Hidden; with its default of false, the colour machine does not paint bar fills.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Show Candle Colors", GroupName = "Candle Colors", Order = 1)]
		[Browsable(false)]
		public bool ShowCandleColors
		{
			get { return bShowCandleColors;}
			set { bShowCandleColors = value;}
		}
		
		#region CANDLE COLOR
		/// <summary>
		/// Blue-state candle colour, and also the colour of the trade line while the midline rises.
		/// </summary>
		[Display(Name = "Up Color", 
			Description = "", 
			GroupName = "Candle Colors", Order = 2)]
		[XmlIgnore()]
		[Browsable(false)]	
		public System.Windows.Media.Brush		UpCandleColor	{ get { return pUpCandleColor; }	set { pUpCandleColor = value; }	}
		[Browsable(false)]	
		public string pUpCandleColorSerialize 	
		{ 	
			get {return Gui.Serialize.BrushToString(pUpCandleColor); }			
			set { pUpCandleColor = Gui.Serialize.StringToBrush(value); }
		}
		
		[Display(Name = "Transition Color", 
			Description = "", 
			GroupName = "Candle Colors", Order = 3)]
		[XmlIgnore()]
		[Browsable(false)]	

		public System.Windows.Media.Brush		TransitionCandleColor	{ get { return pTransitionCandleColor; }	set { pTransitionCandleColor = value; }	}
		[Browsable(false)]	
		public string pTransitionCandleColorSerialize 	
		{ 	
			get {return Gui.Serialize.BrushToString(pTransitionCandleColor); }			
			set { pTransitionCandleColor = Gui.Serialize.StringToBrush(value); }
		}
		
		/// <summary>
		/// Red-state candle colour, and also the colour of the trade line while the midline falls.
		/// </summary>
		[Display(Name = "Down Color", 
			Description = "", 
			GroupName = "Candle Colors", Order = 4)]
		[XmlIgnore()]
		[Browsable(false)]	
		public System.Windows.Media.Brush		DownCandleColor	{ get { return pDownCandleColor; }	set { pDownCandleColor = value; }	}
		[Browsable(false)]	
		public string pDownCandleColorSerialize 	
		{ 	
			get {return Gui.Serialize.BrushToString(pDownCandleColor); }			
			set { pDownCandleColor = Gui.Serialize.StringToBrush(value); }
		}

		#endregion
		
		#endregion
		
		#region Sounds
		[Browsable(false)]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Use Sounds", GroupName = "Sounds", Order = 0)]
		public bool UseSounds
		{ 
			get { return bUseSounds; } 
			set { bUseSounds = value; } 
		}
		
		[Browsable(false)]
		[Gui.PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter="Wav Files (*.wav)|*.wav")]
		[Display(Name="Buy Alert sound", Order=2, GroupName="Sounds")]
		public string BuyGreenCandle 
		{ get; set; }
		
		[Browsable(false)]
		[Gui.PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter="Wav Files (*.wav)|*.wav")]
		[Display(Name="Sell Alert sound", Order=3, GroupName="Sounds")]		
		public string SellRedCandle 
		{ get; set; }
		#endregion
		
		#region Momentum 
		/// <summary>
		/// Off makes the EMA plot transparent bar by bar; the EMA is still computed.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Momentum Trend Line", GroupName = "Momentum", Order = 0)]
		public bool MomentumLine
		{
			get { return bMomentumLine;}
			set { bMomentumLine = value;}
		}
		
		[XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Buy Color", GroupName = "Momentum", Order = 2)]
		public System.Windows.Media.Brush		MomentumColorBuy	{ get { return pMomentumColorBuy; }	set { pMomentumColorBuy = value; }	}
		[Browsable(false)]
		public string pMomentumColorBuySerialize 	
		{ 	
			get {return Gui.Serialize.BrushToString(pMomentumColorBuy); }			
			set { pMomentumColorBuy = Gui.Serialize.StringToBrush(value); }
		}
		
		[XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Sell Color", GroupName = "Momentum", Order = 3)]
		public System.Windows.Media.Brush		MomentumColorSell	{ get { return pMomentumColorSell; }	set { pMomentumColorSell = value; }	}
		[Browsable(false)]
		public string pMomentumColorSellSerialize 	
		{ 	
			get {return Gui.Serialize.BrushToString(pMomentumColorSell); }			
			set { pMomentumColorSell = Gui.Serialize.StringToBrush(value); }
		}
		#endregion
		#region RAYS
		/// <summary>
		/// Gates Ray1 and Ray2 between consecutive swing lows and swing highs.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Show Channel", GroupName = "Trend Channel", Order = 1)]
		public bool ShowRay
		{
			get { return bShowRay;}
			set { bShowRay = value;}
		}
		
		[XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Trend Channel Color", GroupName = "Trend Channel", Order = 2)]
		public System.Windows.Media.Brush		RayColor	{ get { return pRayColor; }	set { pRayColor = value; }	}
		[Browsable(false)]
		public string pRayColorSerialize 	
		{ 	
			get {return Gui.Serialize.BrushToString(pRayColor); }			
			set { pRayColor = Gui.Serialize.StringToBrush(value); }
		}
		
		#endregion
		#region Range Region
		/// <summary>
		/// Gates the Upper, Lower and Mid region draws; the box series are computed either way.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Region Background", GroupName = "Range", Order = 1)]
		public bool DisplayRegionBackGround
		{
			get { return bDisplayRegionBackGround;}
			set { bDisplayRegionBackGround = value;}
		}
		
		/// <summary>
		/// Marked NinjaScriptProperty, so it is a parameter when the indicator is called from other
		/// scripts; input below 1 becomes 1.
		/// </summary>
		[NinjaScriptProperty]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Range Size", GroupName = "Range", Order = 3)]
		public int RangeSize
		{
			get { return nRangeSize; }
			set { nRangeSize = Math.Max(1, value); }
		}	
		#endregion
		#region Entry/Exit
		
		/// <summary>
		/// Hidden, clamped to at least 1. It sets the channel length for CloudLineA and is part of
		/// the primary warm-up.
		/// </summary>
		[Range(1, int.MaxValue), Browsable(false), Display(Name = "PeriodFast", Description = "Tenkan Sen (conversion line) period.  The default value 9 represents 1.5 Japanese working weeks [at 6 working days per week]. Often set to 7 in countries with 5 day work weeks.", Order = 3, GroupName = "Parameters")]
		public int PeriodFast
		{
			get { return nPeriodFast; }
			set { nPeriodFast = Math.Max(1, value); }
		}
		
		[Range(1, int.MaxValue), Browsable(false), Display(Name = "PeriodMedium", Description = "Kijun Sen (baseline) period.  The default value 26 represents one Japanese working month [at 6 working days per week]. Often set to 22 in countries with 5 day work weeks.", Order = 4, GroupName = "Parameters")]
		public int PeriodMedium
		{
			get { return nPeriodMedium; }
			set { nPeriodMedium = Math.Max(1, value); }
		}
		/// <summary>
		/// Within this class PeriodSlow only lengthens the warm-up at the start of the primary
		/// branch.
		/// </summary>
		[Range(1, int.MaxValue), Browsable(false), Display(Name = "PeriodSlow", Description = "Chikou Span period. The default value 52 represents two Japanese working months [at 6 working days per week]. Often set to 44 in countries with 5 day work weeks.", Order = 5, GroupName = "Parameters")]
		public int PeriodSlow
		{
			get { return nPeriodSlow; }
			set { nPeriodSlow = Math.Max(1, value); }
		}

		/// <summary>
		/// Applied in Configure to CloudLineA and CloudLineB; 0 is allowed.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Entry Exit Line Width", GroupName = "Entry/Exit", Order = 4)]
		public int EntryExitLineWidth
		{	
			get { return nEntryExitLineWidth; }
			set { nEntryExitLineWidth = Math.Max(0, value); }
		}

		/// <summary>
		/// Area opacity of the entry/exit regions; at least 1.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Entry/Exit Opacity (0-100)", GroupName = "Entry/Exit", Order = 3)]
		public int EntryExitRegionOpacity
		{
			get { return nEntryExitRegionOpacity;}
			set { nEntryExitRegionOpacity = Math.Max(1, value);}
		}	
		
		/// <summary>
		/// Line colour of CloudLineA and the region fill after an upward crossing.
		/// </summary>
		[XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Entry/Exit Up Color ", GroupName = "Entry/Exit", Order = 2)]
		public System.Windows.Media.Brush		EntryExitUpColor	{ get { return pEntryExitUpColor; }	set { pEntryExitUpColor = value; }	}
		[Browsable(false)]
		public string pEntryExitUpColorSerialize 	
		{ 	
			get {return Gui.Serialize.BrushToString(pEntryExitUpColor); }			
			set { pEntryExitUpColor = Gui.Serialize.StringToBrush(value); }
		}
		
		[XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Entry/Exit Down Color ", GroupName = "Entry/Exit", Order = 3)]
		public System.Windows.Media.Brush		EntryExitDownColor	{ get { return pEntryExitDownColor; }	set { pEntryExitDownColor = value; }	}
		[Browsable(false)]
		public string pEntryExitDownColorSerialize 	
		{ 	
			get {return Gui.Serialize.BrushToString(pEntryExitDownColor); }			
			set { pEntryExitDownColor = Gui.Serialize.StringToBrush(value); }
		}
		
		/// <summary>
		/// Off stops writing the cloud lines and stops the crossing updates.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Show Entry/Exit Line", GroupName = "Entry/Exit", Order = 1)]
		public bool ShowEntryExit
		{
			get { return bShowEntryExit;}
			set { bShowEntryExit = value;}
		}
		#endregion
		#region OvaL
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Ellipse", GroupName = "Pivots", Order = -1)]
		public bool DisplayPivotOval
		{
			get { return bDisplayPivotOval;}
			set { bDisplayPivotOval = value;}
		}
		
		/// <summary>
		/// Gates the squares placed at pivot bars.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Square", GroupName = "Pivots", Order = -2)]
		public bool DisplaySquare
		{
			get { return bDisplaySquare;}
			set { bDisplaySquare = value;}
		}
		
		/// <summary>
		/// Colour of the bearish pivot marks placed above highs.
		/// </summary>
		[XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Pivot Swing Low Color", GroupName = "Pivots", Order = 0)]
		public System.Windows.Media.Brush		PivotSwingLowColor	{ get { return pPivotSwingLowColor; }	set { pPivotSwingLowColor = value; }	}
		[Browsable(false)]
		public string pPivotSwingLowColorSerialize 	
		{ 	
			get {return Gui.Serialize.BrushToString(pPivotSwingLowColor); }			
			set { pPivotSwingLowColor = Gui.Serialize.StringToBrush(value); }
		}
		
		/// <summary>
		/// Colour of the bullish pivot marks placed below lows.
		/// </summary>
		[XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Pivot Swing High Color", GroupName = "Pivots", Order = 1)]
		public System.Windows.Media.Brush		PivotSwingHighColor	{ get { return pPivotSwingHighColor; }	set { pPivotSwingHighColor = value; }	}
		[Browsable(false)]
		public string pPivotSwingHighColorSerialize 	
		{ 	
			get {return Gui.Serialize.BrushToString(pPivotSwingHighColor); }			
			set { pPivotSwingHighColor = Gui.Serialize.StringToBrush(value); }
		}
		#endregion
		#region Trade Line
		/// <summary>
		/// Draws the single BoxLine at MidRange on each bar.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Trade Line", GroupName = "Trade Line", Order = 1)]
		public bool TradeLine
		{
			get { return bTradeLine;}
			set { bTradeLine = value;}
		}
		
		/// <summary>
		/// 0 is allowed.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Trade Line Width", GroupName = "Trade Line", Order = 3)]
		public int TradeLineWidth
		{	
			get { return nTradeLineWidth; }
			set { nTradeLineWidth = Math.Max(0, value); }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name = "Trade Line Style", GroupName = "Trade Line", Order = 4)]
		public DashStyleHelper	TradeLineStyle		{ get { return eTradeLineStyle; }	set { eTradeLineStyle = value; }	}
		
		#endregion
		
		#region Trend Parameters
		[Browsable(false),
		Display(Name = "STrendMode", 
			Description = "01. Trend Mode", 
			Order = 10, 
		GroupName = "Trend Parameters")]
		public string STrendMode
		{ get; set; }
				
		/// <summary>
		/// ATR period for the tracker bands.
		/// </summary>
		[Range(1, int.MaxValue),
		Display(Name = "Period", 
			Description = "02. Period", 
			Order = 11, 
			GroupName = "Trend Parameters")]
		public int NPeriod
		{ get; set; }
		
		/// <summary>
		/// Scales the rounded ATR; the Range attribute limits grid input to 1 or more.
		/// </summary>
		[Display(Name = "Multiplier", 
			Description = "03. Multiplier", 
			Order = 12, 
			GroupName = "Trend Parameters"),
		Range(1.0, double.MaxValue)]
		public double DMultiplier
		{ get; set; }
				
		/// <summary>
		/// HMA period; the HMA, rounded to two decimals, is the centre of the bands.
		/// </summary>
		[Range(1, int.MaxValue),
		Display(Name = "Smoothing Period", 
			Description = "05. Smoothing Period", 
			Order = 14, 
			GroupName = "Trend Parameters")]
		public int NSmoothingPeriod
		{ get; set; }
        #endregion
		#region PARAMETERS
		
		[Display(Name = "BRoundToTick", 
			Description = "06. Round to Tick", 
			Order = 15, 
		GroupName = "Parameters"), 
		Browsable(false)]
		public bool BRoundToTick
		{ get; set; }
		#endregion
		// COLORS
		[Display(Name = "Show Color Bars", 
			Description = "Color Bars", 
			Order = -1, 
			GroupName = "Candle Colors / Trend Line")]
		public bool BColorBars
		{ get; set; }
		
		/// <summary>
		/// Off leaves UpTrend and DownTrend without values; the levels, bar colours and arrows
		/// still update.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Trend Tracker", GroupName = "Candle Colors / Trend Line", Order = 0)]
		public bool DisplayTrendTracker
		{
			get { return bDisplayTrendTracker;}
			set { bDisplayTrendTracker = value;}
		}	
		
		/// <summary>
		/// Used for up-trend bars, the UpTrend plot and the buy retrace arrow.
		/// </summary>
		[XmlIgnore()]
		[Display(Name = "Up Color", 
			Description = "Up Color", 
			Order = 1, 
			GroupName = "Candle Colors / Trend Line")]
		public System.Windows.Media.Brush PUpColor
		{ get; set; }
		
		[Browsable(false)]
		public string PUpColorSerializable
        {
            get { return Serialize.BrushToString(PUpColor); }
            set { PUpColor = Serialize.StringToBrush(value); }
        }

		[XmlIgnore()]
		[Display(Name = "Down Color", 
			Description = "Down Color", 
			Order = 2, 
			GroupName = "Candle Colors / Trend Line")]
		public System.Windows.Media.Brush PDownColor
		{ get; set; }
		
		[Browsable(false)]
		public string PDownColorSerializable
        {
            get { return Serialize.BrushToString(PDownColor); }
            set { PDownColor = Serialize.StringToBrush(value); }
        }
		
		#region CANDLE COLOR
				
		/// <summary>
		/// Bar colour when the close is on the far side of the opposite trend's last level.
		/// </summary>
		[Display(Name = "Retrace Color", 
			Description = "", 
			GroupName = "Candle Colors / Trend Line", Order = 3)]
		[XmlIgnore()]
		public System.Windows.Media.Brush		RetraceBrushColor	{ get { return eRetraceBrushColor; }	set { eRetraceBrushColor = value; }	}
		[Browsable(false)]	
		public string eRetraceBrushColorSerialize 	
		{ 	
			get {return Gui.Serialize.BrushToString(eRetraceBrushColor); }			
			set { eRetraceBrushColor = Gui.Serialize.StringToBrush(value); }
		}
		
		#endregion
		
		/// <summary>
		/// Applied to the DownTrend and UpTrend plots in Configure; at least 1.
		/// </summary>
		[Display(Name = "Line Width", Order = 5, GroupName = "Candle Colors / Trend Line")]
		public int LineWidth
		{
			get { return nLineWidth; }
			set { nLineWidth = Math.Max(1, value); }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name = "Line Style", GroupName = "Candle Colors / Trend Line", Order = 4)]
		public DashStyleHelper	TrendLineStyle		{ get { return eTrendLineStyle; }	set { eTrendLineStyle = value; }	}
		#region Trend Rework
		#region Transition Line
		/// <summary>
		/// Each trend flip draws a vertical line under a new tag.
		/// </summary>
		[Display(Name = "Show Transition Line", 
			Description = "Show Vertical Line", 
			Order = 30, 
			GroupName = "Transition Line")]
		public bool BShowVerticalLine
		{ get; set; }

		[XmlIgnore()]
		[Display(
			Name = "Transition Line Color", 
			Description = "Line Color", 
			Order = 31,
			GroupName = "Transition Line")]
		public System.Windows.Media.Brush PVLineColor
		{ get; set; }

		[Browsable(false)]
		public string PVLineColorSerializable
        {
            get { return Serialize.BrushToString(PVLineColor); }
            set { PVLineColor = Serialize.StringToBrush(value); }
        }
		
		[Display(
			Name = "Transition Line Style", 
			Description = "Line Style", 
			Order = 31,
			GroupName = "Transition Line")]
		public DashStyleHelper PVLineStyle
		{ get; set; }
		
		/// <summary>
		/// Saved with the workspace, as PVLineStyle is. NVLineWidth has no clamp.
		/// </summary>
		[Display(
			Name = "Transition Line Width", 
			Description = "Line Width", 
			Order = 32,
			GroupName = "Transition Line")]
		public int NVLineWidth
		{ get; set; }
		#endregion
		#endregion
		
		#region SOUNDS
		/// <summary>
		/// Retrace arrows are drawn only while this flag is on; the arrow count and the sounds do not
		/// depend on it.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Show Arrow Retrace", GroupName = "Sounds", Order = 0)]
		public bool ShowLiveRetraceArrow
		{
			get { return bShowLiveRetraceArrow;}
			set { bShowLiveRetraceArrow = value;}
		}
		
		/// <summary>
		/// Plays BuySoundFile or SellSoundFile when a retrace arrow event fires.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Play Sound", GroupName = "Sounds", Order = 1)]
		public bool PlaySound
		{
			get { return bPlaySound;}
			set { bPlaySound = value;}
		}
		
		/// <summary>
		/// Played on a buy retrace event; SellSoundFile below is played on a sell retrace event.
		/// </summary>
		[Display(Name="Buy Alert sound", Order=2, GroupName="Sounds")]
		[Gui.PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter="Wav Files (*.wav)|*.wav")]
		public string BuySoundFile 
		{ get; set; }
		
		[Display(Name="Sell Alert sound", Order=3, GroupName="Sounds")]		
		[Gui.PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter="Wav Files (*.wav)|*.wav")]
		public string SellSoundFile 
		{ get; set; }

		/// <summary>
		/// Plays BuyNewSoundFile or SellNewSoundFile on each trend flip.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Play Cross Over Sound", GroupName = "Sounds", Order = 4)]
		public bool PlayTrendChangeSound
		{
			get { return bPlayTrendChangeSound;}
			set { bPlayTrendChangeSound = value;}
		}
		
		[Display(Name="Buy Cross Over Alert sound", Order=5, GroupName="Sounds")]
		[Gui.PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter="Wav Files (*.wav)|*.wav")]
		public string BuyNewSoundFile 
		{ get; set; }
		
		[Display(Name="Sell Cross Over  Alert sound", Order=6, GroupName="Sounds")]		
		[Gui.PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter="Wav Files (*.wav)|*.wav")]
		public string SellNewSoundFile 
		{ get; set; }
		#endregion
		
		#region Plots
		/// <summary>
		/// Index 14 follows the DownTrend AddPlot; index 15 below is UpTrend.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public NinjaTrader.NinjaScript.Series<double>		DownTrend		{ get { return Values[14]; } }
		[Browsable(false)]
		[XmlIgnore]
		public NinjaTrader.NinjaScript.Series<double>		UpTrend		{ get { return Values[15]; } }

		#endregion
	}
}
