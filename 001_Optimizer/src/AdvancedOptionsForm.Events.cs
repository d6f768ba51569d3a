/*
 * AdvancedOptionsForm's Load, OK and Execute, and the public events through which its owner
 * hears the buttons, in the style of _Deleted.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public partial class AdvancedOptionsForm
{
    /// <summary>
    /// Hidden keeps its subscribers in the hiddenHandler field through explicit accessors, so the
    /// class can invoke the field directly. Every event below follows the same pattern, each with
    /// its own field.
    /// </summary>
    public event OptionsEventHandler Hidden
    {
        // Synchronized on an instance accessor takes a lock on this form. An add and a remove
        // running on two threads therefore cannot overwrite each other's read-modify-write of the
        // field.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            // Combining a null field with value yields value alone. Adding the same handler twice
            // puts it in the invocation list twice, so it runs twice per raise.
            hiddenHandler = (OptionsEventHandler)System.Delegate.Combine(hiddenHandler, value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            // Remove drops the last occurrence of value. Removing a handler that was never added
            // leaves the field unchanged, and removing the only one sets it to null, so a raise
            // needs a null check.
            hiddenHandler = (OptionsEventHandler)System.Delegate.Remove(hiddenHandler, value);
        }
    }

    /// <summary>
    /// Calculated is the event behind Execute, whose click calls RaiseCalculated.
    /// </summary>
    public event OptionsEventHandler Calculated
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            calculatedHandler = (OptionsEventHandler)System.Delegate.Combine(calculatedHandler, value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            calculatedHandler = (OptionsEventHandler)System.Delegate.Remove(calculatedHandler, value);
        }
    }

    public event OptionsEventHandler ResetRequested
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            resetRequestedHandler = (OptionsEventHandler)System.Delegate.Combine(resetRequestedHandler, value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            resetRequestedHandler = (OptionsEventHandler)System.Delegate.Remove(resetRequestedHandler, value);
        }
    }

    public event OptionsEventHandler ImportRequested
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            importRequestedHandler = (OptionsEventHandler)System.Delegate.Combine(importRequestedHandler, value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            importRequestedHandler = (OptionsEventHandler)System.Delegate.Remove(importRequestedHandler, value);
        }
    }

    public event OptionsEventHandler ExportRequested
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            exportRequestedHandler = (OptionsEventHandler)System.Delegate.Combine(exportRequestedHandler, value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            exportRequestedHandler = (OptionsEventHandler)System.Delegate.Remove(exportRequestedHandler, value);
        }
    }

    /// <summary>
    /// The portfolio pair keeps fields separate from ImportRequested and ExportRequested, so a
    /// subscriber to one pair does not hear the other.
    /// </summary>
    public event OptionsEventHandler ImportPortfolioRequested
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            importPortfolioRequestedHandler = (OptionsEventHandler)System.Delegate.Combine(importPortfolioRequestedHandler, value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            importPortfolioRequestedHandler = (OptionsEventHandler)System.Delegate.Remove(importPortfolioRequestedHandler, value);
        }
    }

    public event OptionsEventHandler ExportPortfolioRequested
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            exportPortfolioRequestedHandler = (OptionsEventHandler)System.Delegate.Combine(exportPortfolioRequestedHandler, value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            exportPortfolioRequestedHandler = (OptionsEventHandler)System.Delegate.Remove(exportPortfolioRequestedHandler, value);
        }
    }

    public event OptionsEventHandler SplitRequested
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            splitRequestedHandler = (OptionsEventHandler)System.Delegate.Combine(splitRequestedHandler, value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            splitRequestedHandler = (OptionsEventHandler)System.Delegate.Remove(splitRequestedHandler, value);
        }
    }

    public event OptionsEventHandler BackupRequested
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            backupRequestedHandler = (OptionsEventHandler)System.Delegate.Combine(backupRequestedHandler, value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            backupRequestedHandler = (OptionsEventHandler)System.Delegate.Remove(backupRequestedHandler, value);
        }
    }

    public event OptionsEventHandler RestoreRequested
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            restoreRequestedHandler = (OptionsEventHandler)System.Delegate.Combine(restoreRequestedHandler, value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            restoreRequestedHandler = (OptionsEventHandler)System.Delegate.Remove(restoreRequestedHandler, value);
        }
    }

    /// <summary>
    /// Lets the User Key and About dialogs give this form back when they are dismissed, and
    /// centres the form on its owner within the working area, as AdvancedOptionsExtraForm does.
    /// </summary>
    private void OnFormLoad(object sender, System.EventArgs e)
    {
        // All four subscriptions share OnDialogDismissed, so the same handler runs for any of the
        // three registration outcomes or the About dismissal. Each += adds one more entry every
        // time Load runs.
        RegistrationView._Deleted += new RegistrationForm.RegistrationEventHandler(this.OnDialogDismissed);
        RegistrationView.action_proceed += new RegistrationForm.RegistrationEventHandler(this.OnDialogDismissed);
        RegistrationView.action_failed += new RegistrationForm.RegistrationEventHandler(this.OnDialogDismissed);
        aboutView._Deleted += new AboutForm.DismissedHandler(this.OnDialogDismissed);
        // Only the primary screen's working area is used. The result is clamped between 0 and the
        // working area's size minus the form's, counted from the screen origin rather than from
        // workingArea.X or Y.
        Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
        // The form is centred on Owner, then Max keeps it at or right of 0 and Min keeps its far
        // edge inside. For example, with a working width of 1920, a form 400 wide and an owner at
        // X 1700 that is 800 wide, 1700 + (800 - 400) / 2 = 1900, which is clamped to 1920 - 400 =
        // 1520. Min is applied last, so a form wider than the working area gets a negative X.
        // Owner must be set before Load, or reading Owner.Location throws.
        Location = new Point(
            Math.Min(workingArea.Width - Width, Math.Max(0, Owner.Location.X + (Owner.Width - Width) / 2)),
            Math.Min(workingArea.Height - Height, Math.Max(0, Owner.Location.Y + (Owner.Height - Height) / 2)));
    }

    private void OnOkClicked(object sender, System.EventArgs e)
    {
        // OK does no work of its own here: it only calls RaiseDeleted with this form as the sender
        // and empty arguments.
        this.RaiseDeleted(this, new System.EventArgs());
    }

    /// <summary>
    /// Execute: the back test of the current equity's models over DaysTextBox days.
    /// </summary>
    private void OnExecuteClicked(object sender, System.EventArgs e)
    {
        // Execute likewise only calls RaiseCalculated. Nothing in DaysTextBox is read or checked
        // at this point.
        this.RaiseCalculated(this, new System.EventArgs());
    }
}
