/*
 * Shows the application's modal task dialogs: delete, account-removal and exit confirmations, plus
 * error and info messages. Each method builds a TaskDialogOptions with a fixed title and localized
 * texts, un-minimizes the owner window, then shows the dialog and blocks until it closes.
 * Confirmations list Yes before No in CustomButtons, so a custom button result of 0 is read as Yes
 * and every other result, including a cancelled dialog, as No.
 */
using System.Windows;
using StickyNotes.Wpf.Resources;
using TaskDialogInterop;
using System.Windows.Interop;

namespace StickyNotes.Wpf
{
    static class DialogManager
    {
        /// <summary>
        /// Returns true only for Yes; dontShowAgain reports the checkbox only in that case and is
        /// forced to false on No or cancel, so declining never stores the preference.
        /// </summary>
        public static bool ShowDeleteNoteConfirmation(Window owner, out bool dontShowAgain)
        {
            var options = new TaskDialogOptions
            {
                Owner = owner,
                Title = "Sticky Notes",
                MainInstruction = Strings.MessageBoxDeleteTitle,
                Content = Strings.MessageBoxDeleteText,
                AllowDialogCancellation = true,
                CustomButtons = new string[] {Strings.ButtonYes, Strings.ButtonNo },
                VerificationText = Strings.MessageBoxDeleteDontShowAgain,
                VerificationByDefault = false
            };
            // The owner must not be null, because RestoreOwner reads its WindowState before the
            // dialog opens.
            RestoreOwner(owner);
            var result = TaskDialog.Show(options);
            if (result.CustomButtonResult == 0)
            {
                // VerificationChecked is a nullable bool, so comparing with true turns a null
                // result into false.
                dontShowAgain = result.VerificationChecked == true;
                return true;
            }
            else
            {
                dontShowAgain = false;
                return false;
            }
        }

        /// <summary>
        /// True only when Yes, the button at index 0, was chosen.
        /// </summary>
        public static bool ShowRemoveAccountConfirmation(Window owner)
        {
            var options = new TaskDialogOptions
            {
                Owner = owner,
                Title = "Sticky Notes",
                MainInstruction = Strings.MessageBoxRemoveAccountTitle,
                Content = Strings.MessageBoxRemoveAccountText,
                AllowDialogCancellation = true,
                CustomButtons = new string[] { Strings.ButtonYes, Strings.ButtonNo }
            };
            RestoreOwner(owner);
            var result = TaskDialog.Show(options);
            return result.CustomButtonResult == 0;
        }

        public static bool ShowExitConfirmation(Window owner)
        {
            var options = new TaskDialogOptions
            {
                Owner = owner,
                Title = "Sticky Notes",
                MainInstruction = Strings.MessageBoxExitTitle,
                Content = Strings.MessageBoxExitText,
                AllowDialogCancellation = true,
                CustomButtons = new string[] { Strings.ButtonYes, Strings.ButtonNo }
            };
            RestoreOwner(owner);
            var result = TaskDialog.Show(options);
            return result.CustomButtonResult == 0;
        }

        /// <summary>
        /// Offers a single OK button and ignores the result, so the call only blocks until the user
        /// dismisses it.
        /// </summary>
        public static void ShowError(Window owner, string text)
        {
            var options = new TaskDialogOptions
            {
                Owner = owner,
                Title = "Sticky Notes",
                MainInstruction = Strings.MessageBoxErrorTitle,
                Content = text,
                AllowDialogCancellation = true,
                CustomButtons = new string[] { Strings.ButtonOK }
            };
            RestoreOwner(owner);
            TaskDialog.Show(options);
        }

        public static void ShowInfo(Window owner, string text)
        {
            var options = new TaskDialogOptions
            {
                Owner = owner,
                Title = "Sticky Notes",
                MainInstruction = Strings.MessageBoxInfoTitle,
                Content = text,
                AllowDialogCancellation = true,
                CustomButtons = new string[] { Strings.ButtonOK }
            };
            RestoreOwner(owner);
            TaskDialog.Show(options);
        }

        /// <summary>
        /// Only a minimized owner is changed, to Normal; a maximized or normal window keeps its
        /// state.
        /// </summary>
        private static void RestoreOwner(Window owner)
        {
            if (owner.WindowState == WindowState.Minimized)
            {
                owner.WindowState = WindowState.Normal;
            }
        }
    }
}
