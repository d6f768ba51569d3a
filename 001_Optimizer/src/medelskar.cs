/*
 * Keeps a list of MACD-style runs as parallel arrays indexed by run: two integer parameter ranges,
 * two weights, a period, a start offset and a delay per run. SetDefaults sets the values that Add
 * copies into each new run, so it should run before the first Add. RemoveAt and SwapEntries change
 * every per-run array in step, so one index names the same run everywhere. The 1-based selection M
 * picks the period and start offset used by the getters, which read three native buffers back as
 * trimmed managed arrays.
 */
using System;

[ Serializable ]
public class medelskar
{
	public int[][] FirstRanges ;
	public int[][] SecondRanges ;
	public double dmax_def_0 ;
	public double dmax_def_1 ;
	public int[] FirstRangeDefault ;
	public int[] SecondRangeDefault ;
	/// <summary>
	/// Row is a 0-based run and column is 0 or 1; Add seeds the two columns from dmax_def_0 and
	/// dmax_def_1.
	/// </summary>
	private double[][] dmax ;
	public string name_long ;
	public string name_short ;
	public string[] parameters ;
	public int[] delay ;
	
	private int N_def ;
	private int t0_def ;
	/// <summary>
	/// Counted from 1, so the getters read index M-1 and M must lie between 1 and the number of
	/// runs.
	/// </summary>
	private int M ;
	/// <summary>
	/// These pointers are not serialized, so a deserialized instance holds null here, and only the
	/// constructor sets them.
	/// </summary>
	[ NonSerialized ] private unsafe double* hanningBuffer ;
	[ NonSerialized ] private unsafe double* expAverageBuffer ;
	[ NonSerialized ] private unsafe int* indexBuffer ;
	private int[] N ;
	private int[] t0 ;
	private int[] d11 ;
	private int[] d22 ;
	
	public unsafe medelskar(int period , int selected , int reserved , int start)
	{
		name_long="MACD - Modified" ;
		name_short="MACD-Modified" ;
		N_def=period ;
		t0_def=start ;
		M=selected ;
		N=new int[ 0 ] ;
		t0=new int[ 0 ] ;
		delay=new int[ 0 ] ;
		FirstRanges=new int[ 0 ][] ;
		SecondRanges=new int[ 0 ][] ;
		dmax=new double[ 0 ][] ;
		FirstRangeDefault=new int[ 2 ] ;
		SecondRangeDefault=new int[ 2 ] ;
		d11=new int[ 1 ] ;
		d22=new int[ 1 ] ;
		parameters=new string[ 2 ] ;
		unsafe
		{
			// Each buffer holds N_def elements at 4 bytes per int and 8 per double, so a period of
			// 200 gives 800 bytes for indexBuffer and 1600 bytes each for hanningBuffer and
			// expAverageBuffer.
			int firstCount ;
			firstCount=N_def;
			int secondCount ;
			secondCount=N_def;
			int intCount ;
			intCount=N_def;
			int secondBytes ;
			secondBytes=(secondCount*8) ;
			
			int* intBuffer ;
			intBuffer=(int*)Module1.AllocateNativeArray((uint)(intCount*4)) ;
			indexBuffer=intBuffer ;
			double* firstBuffer ;
			firstBuffer=(double*)Module1.AllocateNativeArray((uint)(firstCount*8)) ;
			hanningBuffer=firstBuffer ;
			double* secondBuffer ;
			secondBuffer=(double*)Module1.AllocateNativeArray((uint)secondBytes) ;
			expAverageBuffer=secondBuffer ;
		}
	}
	
	/// <summary>
	/// Only runs added later pick up these values; existing runs keep theirs.
	/// </summary>
	public void SetDefaults(int period , int start)
	{
		N_def=period ;
		t0_def=start ;
		dmax_def_0=58 ;
		dmax_def_1=150 ;
		FirstRangeDefault[ 0 ] =1 ;
		FirstRangeDefault[ 1 ] =70 ;
		SecondRangeDefault[ 0 ] =5 ;
		SecondRangeDefault[ 1 ] =150 ;
		parameters[ 0 ] ="Exponential Moving Average" ;
		parameters[ 1 ] ="Hanning-filtered Moving Average" ;
	}
	
	/// <summary>
	/// Copies the parts before and after the 0-based index into arrays one shorter. An out-of-range
	/// index or an empty list throws, and M keeps its old value.
	/// </summary>
	public void RemoveAt(int index)
	{
		int[][] remainingFirstRanges=new int [ FirstRanges.Length-1 ][] ;
		Array.Copy(FirstRanges , 0 , remainingFirstRanges , 0 , index) ;
		Array.Copy(FirstRanges , index+1 , remainingFirstRanges , index , FirstRanges.Length-index-1) ;
		FirstRanges=remainingFirstRanges ;
		int[][] remainingSecondRanges=new int [ SecondRanges.Length-1 ][] ;
		Array.Copy(SecondRanges , 0 , remainingSecondRanges , 0 , index) ;
		Array.Copy(SecondRanges , index+1 , remainingSecondRanges , index , SecondRanges.Length-index-1) ;
		SecondRanges=remainingSecondRanges ;
		double[][] remainingDmax=new double [ dmax.Length-1 ][] ;
		Array.Copy(dmax , 0 , remainingDmax , 0 , index) ;
		Array.Copy(dmax , index+1 , remainingDmax , index , dmax.Length-index-1) ;
		dmax=remainingDmax ;
		int[] remainingN=new int [ N.Length-1 ] ;
		Array.Copy(N , 0 , remainingN , 0 , index) ;
		Array.Copy(N , index+1 , remainingN , index , N.Length-index-1) ;
		N=remainingN ;
		int[] remainingT0=new int [ t0.Length-1 ] ;
		Array.Copy(t0 , 0 , remainingT0 , 0 , index) ;
		Array.Copy(t0 , index+1 , remainingT0 , index , t0.Length-index-1) ;
		t0=remainingT0 ;
		int[] remainingDelay=new int [ delay.Length-1 ] ;
		Array.Copy(delay , 0 , remainingDelay , 0 , index) ;
		Array.Copy(delay , index+1 , remainingDelay , index , delay.Length-index-1) ;
		delay=remainingDelay ;
	}
	
	/// <summary>
	/// The new run goes last, for example at index 3 when three runs exist; its delay stays 0.
	/// </summary>
	public void Add()
	{
		int count=FirstRanges.Length+1 ;
		Array.Resize<int[]> (ref FirstRanges , count) ;
		Array.Resize<int[]> (ref SecondRanges , count) ;
		Array.Resize<double[]> (ref dmax , count) ;
		Array.Resize<int> (ref N , count) ;
		Array.Resize<int> (ref t0 , count) ;
		Array.Resize<int> (ref delay , count) ;
		FirstRanges[ count -1] =new int[ 2 ] ;
		SecondRanges[ count -1] =new int[ 2 ] ;
		dmax[ count -1] =new double[ 2 ] ;
		FirstRanges[ count -1][ 0 ] =FirstRangeDefault[ 0 ] ;
		FirstRanges[ count -1][ 1 ] =FirstRangeDefault[ 1 ] ;
		SecondRanges[ count -1][ 0 ] =SecondRangeDefault[ 0 ] ;
		SecondRanges[ count -1][ 1 ] =SecondRangeDefault[ 1 ] ;
		
		dmax[ count -1][ 0 ] =dmax_def_0 ;
		dmax[ count -1][ 1 ] =dmax_def_1 ;
		
		N[ count -1] =N_def ;
		t0[ count -1] =t0_def ;
	}
	
	public int GetPeriod()
	{
		return N[ M-1] ;
	}
	
	public int GetSelectedIndex()
	{
		return M ;
	}
	
	public int GetStartIndex()
	{
		return t0[ M-1] ;
	}
	
	public double GetWeight(int row , int column)
	{
		return dmax[ row ][ column ] ;
	}
	
	public double[][] GetWeights()
	{
		return dmax ;
	}
	
	/// <summary>
	/// Passes t0-2 and length-t0+2 for the selected run, and these add up to length. With t0 = 10
	/// and length = 100 they are 8 and 92, so 92 values starting at 8 end at index 99.
	/// </summary>
	public unsafe int[] GetIndices(int length)
	{
		return Module1.SliceIntsFromPointer(indexBuffer , t0[ M-1] -2 , length-t0[ M-1] +2) ;
	}
	
	/// <summary>
	/// Copies length values from hanningBuffer into a new array, then trims it with the same
	/// arguments as GetIndices.
	/// </summary>
	public unsafe double[] GetHanning(int length)
	{
		double[] values=new double [length ];
		unsafe
		{
			Module1.CopyPointerToArrayLocked(hanningBuffer , values , length ) ;
		}
		values=Module1.SliceDoubles(values , t0[ M-1] -2 , length-t0[ M-1] +2) ;
		return values ;
	}
	
	/// <summary>
	/// Same steps as GetHanning, applied to expAverageBuffer.
	/// </summary>
	public unsafe double[] GetExpAverage(int length)
	{
		double[] values=new double [length ];
		unsafe
		{
			Module1.CopyPointerToArrayLocked(expAverageBuffer , values , length ) ;
		}
		values=Module1.SliceDoubles(values , t0[ M-1] -2 , length-t0[ M-1] +2) ;
		return values ;
	}
	
	public void SetPeriod(int period) { N[ M-1]=period; }
	
	public void SetSelectedIndex(int selected) { M=selected; }
	
	/// <summary>
	/// Takes the run number explicitly, counted from 1 like M.
	/// </summary>
	public void SetStartIndex(int start , int selected) { t0[ selected-1]=start; }
	
	/// <summary>
	/// Here row is a 0-based run index.
	/// </summary>
	public void SetWeight(double dmax_val , int row , int column)
	{
		dmax[ row ][ column ] =dmax_val ;
	}
	
	public void SwapEntries(int first , int second)
	{
		Module1.SwapIntRows(FirstRanges , first , second) ;
		Module1.SwapIntRows(SecondRanges , first , second) ;
		Module1.SwapDoubleRows(dmax , first , second) ;
		Module1.SwapInts(delay , first , second) ;
		Module1.SwapInts(N , first , second) ;
		Module1.SwapInts(t0 , first , second) ;
	}

	/// <summary>
	/// Runs medelskar_func on the current series (M) with equity index's options: quotes, dates (OLE
	/// days) and window hold at least N entries. The values used go into the series' dmax row.
	/// </summary>
	public unsafe void Calculate(double[] quotes, double[] dates, double[] window, settings options, int index)
	{
		NativeStructOps text = new NativeStructOps();
		Module1.SetNativeString(options.window[index], &text);
		fixed (double* q = quotes, d = dates, w = window, m = dmax[M - 1])
		fixed (int* r1 = FirstRanges[M - 1], r2 = SecondRanges[M - 1])
		{
			Module1.medelskar_func(q, d, w, N[M - 1], t0[M - 1], options.compress[index] ? 1 : 0, &text, options.start_condition[index], options.courtage[index], options.robopt[index], options.robpar[index], delay[M - 1], indexBuffer, r1, 2, r2, 2, hanningBuffer, expAverageBuffer, m, m + 1);
		}
		NativeStructOps.Clear(&text);
	}
}
