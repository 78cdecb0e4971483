/*
 * Keeps at most one wait form at a time in a static slot. Show replaces any screen that is already
 * open. Hide closes, disposes and clears it, and does nothing when no screen is shown. The caption
 * methods act on the current form.
 */
using NetSignRepository.Forms;

namespace NetSignWordAddin.UI
{
  internal class WaitScreenMaker
    {
        private static frmWait Screen { get; set; }

        public static void Show(string title)
        {
            if (Screen != null) Hide();

            Screen = new frmWait();
            Screen.ShowWait(title);
        }

        public static void Hide()
        {
            if (Screen == null) return;

            Screen.Close();
            Screen.Dispose();
            Screen = null;
        }

        /// <summary>
        /// Screen is null outside a Show/Hide pair, so this and HideSmallCaption must be called
        /// after Show.
        /// </summary>
        public static void SetSmallCaption(string smallCaption)
        {
            Screen.SetSmallCaption(smallCaption);
        }

        public static void HideSmallCaption(string smallCaption)
        {
            Screen.HideSmallCaption(smallCaption);
        }
    }
}
