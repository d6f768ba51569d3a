/*
 * Holds a list of adaptive MACD runs as parallel per-run arrays: a fractional first range, two
 * integer ranges, three weights, a period, a start offset and a delay. Add copies the values set
 * by SetDefaults into each new run. RemoveAt and SwapEntries move every array together, so an
 * index names the same run throughout. The 1-based selection M picks the run whose period and
 * start offset the getters use, and signal values are read from three native buffers, allocated
 * in the constructor and grown by SetDefaults for a longer series, as trimmed managed arrays.
 */
using System;

[ Serializable ]
public class medelskar_iir
{
	/// <summary>
	/// Stored as double because its defaults, 0.5 and 2, can be fractional.
	/// </summary>
	public double[][] FirstRanges ;
	public int[][] SecondRanges ;
	public int[][] ThirdRanges ;
	public double dmax_def_0 ;
	public double dmax_def_1 ;
	public double dmax_def_2 ;
	public double[] FirstRangeDefault ;
	public int[] SecondRangeDefault ;
	public int[] ThirdRangeDefault ;
	/// <summary>
	/// Holds three weights per run, one for each entry of parameters; Add seeds columns 0 to 2 from
	/// dmax_def_0, dmax_def_1 and dmax_def_2.
	/// </summary>
	private double[][] dmax ;
	public string name_long ;
	public string name_short ;
	public string[] parameters ;
	public int[] delay ;
	
	private int N_def ;
	private int t0_def ;
	/// <summary>
	/// Counted from 1, so N[M-1] and t0[M-1] are the selected run's values, and M must lie between
	/// 1 and the run count.
	/// </summary>
	private int M ;
	/// <summary>
	/// These pointers are not serialized, so a deserialized instance holds null here until the
	/// constructor runs again.
	/// </summary>
	[ NonSerialized ] private unsafe double* optAmaBuffer ;
	[ NonSerialized ] private unsafe double* emaBuffer ;
	[ NonSerialized ] private unsafe int* indexBuffer ;
	/// <summary>
	/// The number of entries each of the three buffers holds.
	/// </summary>
	private int bufferLength ;
	private int[] N ;
	private int[] t0 ;
	private double[] d11 ;
	private int[] d22 ;
	private int[] d33 ;
	
	public unsafe medelskar_iir(int period , int selected , int reserved , int start)
	{
		name_long="MACD - Adaptive" ;
		name_short="MACD-Adapt" ;
		N_def=period ;
		t0_def=start ;
		M=selected ;
		N=new int[ 0 ] ;
		t0=new int[ 0 ] ;
		delay=new int[ 0 ] ;
		FirstRanges=new double[ 0 ][] ;
		SecondRanges=new int[ 0 ][] ;
		ThirdRanges=new int[ 0 ][] ;
		dmax=new double[ 0 ][] ;
		FirstRangeDefault=new double[ 2 ] ;
		SecondRangeDefault=new int[ 2 ] ;
		ThirdRangeDefault=new int[ 2 ] ;
		d11=new double[ 1 ] ;
		d22=new int[ 1 ] ;
		d33=new int[ 1 ] ;
		parameters=new string[ 3 ] ;
		unsafe
		{
			// Each buffer holds N_def elements, so a period of 50 gives 200 bytes for the int
			// buffer, indexBuffer, and 400 bytes each for optAmaBuffer and emaBuffer.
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
			optAmaBuffer=firstBuffer ;
			double* secondBuffer ;
			secondBuffer=(double*)Module1.AllocateNativeArray((uint)secondBytes) ;
			emaBuffer=secondBuffer ;
		}
		bufferLength=N_def ;
	}
	
	/// <summary>
	/// Only runs added afterwards take these values; existing runs are not touched. A period
	/// longer than the buffers gets new buffers of that length.
	/// </summary>
	public unsafe void SetDefaults(int period , int start)
	{
		if (period>bufferLength)
		{
			Module1.ReleaseNativeMemory(indexBuffer) ;
			Module1.ReleaseNativeMemory(optAmaBuffer) ;
			Module1.ReleaseNativeMemory(emaBuffer) ;
			indexBuffer=(int*)Module1.AllocateNativeArray((uint)(period*4)) ;
			optAmaBuffer=(double*)Module1.AllocateNativeArray((uint)(period*8)) ;
			emaBuffer=(double*)Module1.AllocateNativeArray((uint)(period*8)) ;
			bufferLength=period ;
		}
		N_def=period ;
		t0_def=start ;
		dmax_def_0=0.5 ;
		dmax_def_1=101 ;
		dmax_def_2=5 ;
		FirstRangeDefault[ 0 ] =0.5 ;
		FirstRangeDefault[ 1 ] =2 ;
		SecondRangeDefault[ 0 ] =1 ;
		SecondRangeDefault[ 1 ] =110 ;
		ThirdRangeDefault[ 0 ] =2 ;
		ThirdRangeDefault[ 1 ] =130 ;
		parameters[ 0 ] ="Fast factor, OptAMA" ;
		parameters[ 1 ] ="OptAMA Period Length" ;
		parameters[ 2 ] ="Exponential MA Period Length" ;
	}
	
	/// <summary>
	/// Drops the 0-based run index from each per-run array in turn by copying the parts before and
	/// after it into shorter arrays. An out-of-range index or an empty list throws, and M is left
	/// unchanged.
	/// </summary>
	public void RemoveAt(int index)
	{
		double[][] remainingFirstRanges=new double [ FirstRanges.Length-1 ][] ;
		Array.Copy(FirstRanges , 0 , remainingFirstRanges , 0 , index) ;
		Array.Copy(FirstRanges , index+1 , remainingFirstRanges , index , FirstRanges.Length-index-1) ;
		FirstRanges=remainingFirstRanges ;
		int[][] remainingSecondRanges=new int [ SecondRanges.Length-1 ][] ;
		Array.Copy(SecondRanges , 0 , remainingSecondRanges , 0 , index) ;
		Array.Copy(SecondRanges , index+1 , remainingSecondRanges , index , SecondRanges.Length-index-1) ;
		SecondRanges=remainingSecondRanges ;
		int[][] remainingThirdRanges=new int [ ThirdRanges.Length-1 ][] ;
		Array.Copy(ThirdRanges , 0 , remainingThirdRanges , 0 , index) ;
		Array.Copy(ThirdRanges , index+1 , remainingThirdRanges , index , ThirdRanges.Length-index-1) ;
		ThirdRanges=remainingThirdRanges ;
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
	/// Grows every per-run array by one and fills the last slot from the defaults; the new run's
	/// delay stays 0.
	/// </summary>
	public void Add()
	{
		int count=FirstRanges.Length+1 ;
		Array.Resize<double[]> (ref FirstRanges , count) ;
		Array.Resize<int[]> (ref SecondRanges , count) ;
		Array.Resize<int[]> (ref ThirdRanges , count) ;
		Array.Resize<double[]> (ref dmax , count) ;
		Array.Resize<int> (ref N , count) ;
		Array.Resize<int> (ref t0 , count) ;
		Array.Resize<int> (ref delay , count) ;
		FirstRanges[ count -1] =new double[ 2 ] ;
		SecondRanges[ count -1] =new int[ 2 ] ;
		ThirdRanges[ count -1] =new int[ 2 ] ;
		dmax[ count -1] =new double[ 3 ] ;
		FirstRanges[ count -1][ 0 ] =FirstRangeDefault[ 0 ] ;
		FirstRanges[ count -1][ 1 ] =FirstRangeDefault[ 1 ] ;
		SecondRanges[ count -1][ 0 ] =SecondRangeDefault[ 0 ] ;
		SecondRanges[ count -1][ 1 ] =SecondRangeDefault[ 1 ] ;
		ThirdRanges[ count -1][ 0 ] =ThirdRangeDefault[ 0 ] ;
		ThirdRanges[ count -1][ 1 ] =ThirdRangeDefault[ 1 ] ;
		dmax[ count -1][ 0 ] =dmax_def_0 ;
		dmax[ count -1][ 1 ] =dmax_def_1 ;
		dmax[ count -1][ 2 ] =dmax_def_2 ;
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
	
	/// <summary>
	/// Returns the stored array itself, so changes the caller makes alter the weights held here.
	/// </summary>
	public double[][] GetWeights()
	{
		return dmax ;
	}
	
	/// <summary>
	/// Passes t0-2 and length-t0+2 for the selected run, and these add up to length. For example,
	/// t0 = 30 and length = 500 give 28 and 472, which end at index 499.
	/// </summary>
	public unsafe int[] GetIndices(int length)
	{
		return Module1.SliceIntsFromPointer(indexBuffer , t0[ M-1] -2 , length-t0[ M-1] +2) ;
	}
	
	/// <summary>
	/// Copies length values from optAmaBuffer into a new array, then trims it with the same two
	/// arguments as GetIndices.
	/// </summary>
	public unsafe double[] GetOptAma(int length)
	{
		double[] values=new double [length ];
		unsafe
		{
			Module1.CopyPointerToArrayLocked(optAmaBuffer , values , length ) ;
		}
		values=Module1.SliceDoubles(values , t0[ M-1] -2 , length-t0[ M-1] +2) ;
		return values ;
	}
	
	/// <summary>
	/// Same steps as GetOptAma, applied to emaBuffer.
	/// </summary>
	public unsafe double[] GetEma(int length)
	{
		double[] values=new double [length ];
		unsafe
		{
			Module1.CopyPointerToArrayLocked(emaBuffer , values , length ) ;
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
	/// Here row is a 0-based run and column runs from 0 to 2.
	/// </summary>
	public void SetWeight(double dmax_val , int row , int column)
	{
		dmax[ row ][ column ] =dmax_val ;
	}
	
	/// <summary>
	/// Swaps two 0-based runs in every per-run array so the arrays stay aligned.
	/// </summary>
	public void SwapEntries(int first , int second)
	{
		Module1.SwapDoubleRows(FirstRanges , first , second) ;
		Module1.SwapIntRows(SecondRanges , first , second) ;
		Module1.SwapIntRows(ThirdRanges , first , second) ;
		Module1.SwapDoubleRows(dmax , first , second) ;
		Module1.SwapInts(delay , first , second) ;
		Module1.SwapInts(N , first , second) ;
		Module1.SwapInts(t0 , first , second) ;
	}

	/// <summary>
	/// Runs medelskar_iir_func on the current series (M) with equity index's options: quotes, dates (OLE
	/// days) and window hold at least N entries. The values used go into the series' dmax row.
	/// </summary>
	public unsafe void Calculate(double[] quotes, double[] dates, double[] window, settings options, int index)
	{
		NativeStructOps text = new NativeStructOps();
		Module1.SetNativeString(options.window[index], &text);
		fixed (double* q = quotes, d = dates, w = window, r1 = FirstRanges[M - 1], m = dmax[M - 1])
		fixed (int* r2 = SecondRanges[M - 1], r3 = ThirdRanges[M - 1])
		{
			Module1.medelskar_iir_func(q, d, w, N[M - 1], t0[M - 1], options.compress[index] ? 1 : 0, &text, options.start_condition[index], options.courtage[index], options.robopt[index], options.robpar[index], delay[M - 1], indexBuffer, r1, 2, r2, 2, r3, 2, optAmaBuffer, emaBuffer, m, m + 1, m + 2);
		}
		NativeStructOps.Clear(&text);
	}
}
