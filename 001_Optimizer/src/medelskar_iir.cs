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
	[ NonSerialized ] private unsafe double* wk ;
	[ NonSerialized ] private unsafe double* wl ;
	[ NonSerialized ] private unsafe int* wm ;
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
			// buffer wm and 400 bytes each for wk and wl.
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
			wm=intBuffer ;
			double* firstBuffer ;
			firstBuffer=(double*)Module1.AllocateNativeArray((uint)(firstCount*8)) ;
			wk=firstBuffer ;
			double* secondBuffer ;
			secondBuffer=(double*)Module1.AllocateNativeArray((uint)secondBytes) ;
			wl=secondBuffer ;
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
			Module1.ReleaseNativeMemory(wm) ;
			Module1.ReleaseNativeMemory(wk) ;
			Module1.ReleaseNativeMemory(wl) ;
			wm=(int*)Module1.AllocateNativeArray((uint)(period*4)) ;
			wk=(double*)Module1.AllocateNativeArray((uint)(period*8)) ;
			wl=(double*)Module1.AllocateNativeArray((uint)(period*8)) ;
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
		int[] t0_temp ;
		t0_temp=null;
		int[] N_temp ;
		N_temp=null;
		double[][] dmax_temp ;
		dmax_temp=null;
		int[][] a33_temp ;
		a33_temp=null;
		int[][] a22_temp ;
		a22_temp=null;
		int[] delay_temp ;
		delay_temp=null;
		double[][] a11_temp ;
		a11_temp=null;
		a11_temp=new double [ FirstRanges.Length-1 ][] ;
		Array.Copy(FirstRanges , 0 , a11_temp , 0 , index) ;
		Array.Copy(FirstRanges , index+1 , a11_temp , index , FirstRanges.Length-index-1) ;
		FirstRanges=a11_temp ;
		a22_temp=new int [ SecondRanges.Length-1 ][] ;
		Array.Copy(SecondRanges , 0 , a22_temp , 0 , index) ;
		Array.Copy(SecondRanges , index+1 , a22_temp , index , SecondRanges.Length-index-1) ;
		SecondRanges=a22_temp ;
		a33_temp=new int [ ThirdRanges.Length-1 ][] ;
		Array.Copy(ThirdRanges , 0 , a33_temp , 0 , index) ;
		Array.Copy(ThirdRanges , index+1 , a33_temp , index , ThirdRanges.Length-index-1) ;
		ThirdRanges=a33_temp ;
		dmax_temp=new double [ dmax.Length-1 ][] ;
		Array.Copy(dmax , 0 , dmax_temp , 0 , index) ;
		Array.Copy(dmax , index+1 , dmax_temp , index , dmax.Length-index-1) ;
		dmax=dmax_temp ;
		N_temp=new int [ N.Length-1 ] ;
		Array.Copy(N , 0 , N_temp , 0 , index) ;
		Array.Copy(N , index+1 , N_temp , index , N.Length-index-1) ;
		N=N_temp ;
		t0_temp=new int [ t0.Length-1 ] ;
		Array.Copy(t0 , 0 , t0_temp , 0 , index) ;
		Array.Copy(t0 , index+1 , t0_temp , index , t0.Length-index-1) ;
		t0=t0_temp ;
		delay_temp=new int [ delay.Length-1 ] ;
		Array.Copy(delay , 0 , delay_temp , 0 , index) ;
		Array.Copy(delay , index+1 , delay_temp , index , delay.Length-index-1) ;
		delay=delay_temp ;
	}
	
	/// <summary>
	/// Grows every per-run array by one and fills the last slot from the defaults; the new run's
	/// delay stays 0.
	/// </summary>
	public void Add()
	{
		int r22_1 ;
		r22_1=FirstRanges.Length+1 ;
		Array.Resize<double[]> (ref FirstRanges , r22_1) ;
		Array.Resize<int[]> (ref SecondRanges , r22_1) ;
		Array.Resize<int[]> (ref ThirdRanges , r22_1) ;
		Array.Resize<double[]> (ref dmax , r22_1) ;
		Array.Resize<int> (ref N , r22_1) ;
		Array.Resize<int> (ref t0 , r22_1) ;
		Array.Resize<int> (ref delay , r22_1) ;
		FirstRanges[ r22_1 -1] =new double[ 2 ] ;
		SecondRanges[ r22_1 -1] =new int[ 2 ] ;
		ThirdRanges[ r22_1 -1] =new int[ 2 ] ;
		dmax[ r22_1 -1] =new double[ 3 ] ;
		FirstRanges[ r22_1 -1][ 0 ] =FirstRangeDefault[ 0 ] ;
		FirstRanges[ r22_1 -1][ 1 ] =FirstRangeDefault[ 1 ] ;
		SecondRanges[ r22_1 -1][ 0 ] =SecondRangeDefault[ 0 ] ;
		SecondRanges[ r22_1 -1][ 1 ] =SecondRangeDefault[ 1 ] ;
		ThirdRanges[ r22_1 -1][ 0 ] =ThirdRangeDefault[ 0 ] ;
		ThirdRanges[ r22_1 -1][ 1 ] =ThirdRangeDefault[ 1 ] ;
		dmax[ r22_1 -1][ 0 ] =dmax_def_0 ;
		dmax[ r22_1 -1][ 1 ] =dmax_def_1 ;
		dmax[ r22_1 -1][ 2 ] =dmax_def_2 ;
		N[ r22_1 -1] =N_def ;
		t0[ r22_1 -1] =t0_def ;
	}
	
	public int GetPeriod()
	{
		int r22_1=N[ M-1] ;
		return r22_1 ;
	}
	
	public int GetSelectedIndex()
	{
		int r22_1 ;
		r22_1=M ;
		return r22_1 ;
	}
	
	public int GetStartIndex()
	{
		int r22_1=t0[ M-1] ;
		return r22_1 ;
	}
	
	public double GetWeight(int a11_1 , int a22_2)
	{
		double r22_1=dmax[ a11_1 ][ a22_2 ] ;
		return r22_1 ;
	}
	
	/// <summary>
	/// Returns the stored array itself, so changes the caller makes alter the weights held here.
	/// </summary>
	public double[][] GetWeights()
	{
		double[][] r22_1 ;
		r22_1=dmax ;
		return r22_1 ;
	}
	
	/// <summary>
	/// Passes t0-2 and length-t0+2 for the selected run, and these add up to length. For example,
	/// t0 = 30 and length = 500 give 28 and 472, which end at index 499.
	/// </summary>
	public unsafe int[] GetIndices(int length)
	{
		int[] slice ;
		slice=null;
		slice=Module1.SliceIntsFromPointer(wm , t0[ M-1] -2 , length-t0[ M-1] +2) ;
		int[] result ;
		result=slice ;
		return result ;
	}
	
	/// <summary>
	/// Copies length values from wk into a new array, then trims it with the same two arguments as
	/// GetIndices.
	/// </summary>
	public unsafe double[] GetOptAma(int length)
	{
		double[] values ;
		values=null;
		values=new double [length ];
		unsafe
		{
			Module1.CopyPointerToArrayLocked(wk , values , length ) ;
		}
		values=Module1.SliceDoubles(values , t0[ M-1] -2 , length-t0[ M-1] +2) ;
		double[] result ;
		result=values ;
		return result ;
	}
	
	/// <summary>
	/// Same steps as GetOptAma, applied to the wl buffer.
	/// </summary>
	public unsafe double[] GetEma(int length)
	{
		double[] values ;
		values=null;
		values=new double [length ];
		unsafe
		{
			Module1.CopyPointerToArrayLocked(wl , values , length ) ;
		}
		values=Module1.SliceDoubles(values , t0[ M-1] -2 , length-t0[ M-1] +2) ;
		double[] result ;
		result=values ;
		return result ;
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
			Module1.medelskar_iir_func(q, d, w, N[M - 1], t0[M - 1], options.compress[index] ? 1 : 0, &text, options.start_condition[index], options.courtage[index], options.robopt[index], options.robpar[index], delay[M - 1], wm, r1, 2, r2, 2, r3, 2, wk, wl, m, m + 1, m + 2);
		}
		NativeStructOps.Clear(&text);
	}
}
