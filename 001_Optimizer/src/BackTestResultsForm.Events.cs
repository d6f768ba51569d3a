/*
 * The public events of BackTestResultsForm's confirmed close and export request, in the style of
 * its _Deleted.
 */
using System;

partial class BackTestResultsForm
{
    /// <summary>
    /// CloseConfirmed stores its subscribers in onclose. Both accessors lock this form through
    /// Synchronized, and Combine and Remove behave as they do for the options form's events, with
    /// removal of the last handler leaving onclose null.
    /// </summary>
    public event ResultsEventHandler CloseConfirmed
    {
        [System.Runtime.CompilerServices.MethodImpl(
			System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            onclose = (ResultsEventHandler)Delegate.Combine(onclose, value);
        }
        [System.Runtime.CompilerServices.MethodImpl(
			System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            onclose = (ResultsEventHandler)Delegate.Remove(onclose, value);
        }
    }

    /// <summary>
    /// ExportRequested's subscribers live in onexportdsignalslist, under the same per-form lock.
    /// </summary>
    public event ResultsEventHandler ExportRequested
    {
        [System.Runtime.CompilerServices.MethodImpl(
			System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            onexportdsignalslist = (ResultsEventHandler)Delegate.Combine(onexportdsignalslist, value);
        }
        [System.Runtime.CompilerServices.MethodImpl(
			System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            onexportdsignalslist = (ResultsEventHandler)Delegate.Remove(onexportdsignalslist, value);
        }
    }
}
