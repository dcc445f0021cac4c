/*
 * Builds an image challenge: a random string of lowercase letters and digits is drawn one
 * character at a time onto a bitmap filled with a randomly chosen hatch pattern. Each character
 * gets its own randomly picked font, size, style and dark color. The constructor fills the lookup
 * tables that GenerateCaptcha indexes with the shared Random, and GenerateCaptcha gets its text
 * from GenerateRandromString. Results go back to the caller through ref parameters. The bool
 * return only reports whether an exception was caught.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using FenbeRex.SAInfrastructure.UnmanagedInterface;

namespace FenbeRex.SessionUtilities.PasswordServicesWizard
{
	class CaptchaEngine
	{
        /// <summary>
        /// Created once, so every random pick across all calls comes from this one sequence.
        /// </summary>
        protected Random m_Random;
        protected Int32 [] m_BackgroundNoiseColor;
        protected Int32 [] m_TextColor;

        protected int [] m_FontEmSizes;
        protected string [] m_FontNames;
        protected FontStyle[] m_FontStyles;
        protected HatchStyle[] m_HatchStyles;

		public CaptchaEngine ()
		{
            Log4cplus.DEBUG_LogMessage ("Enter");

            this.m_Random = new Random ();

            this.m_BackgroundNoiseColor = new Int32 [] { 150, 150, 150};
            this.m_TextColor = new Int32 [3];

            // Sizes are in points, since the Font constructor used below defaults to that unit;
            // one size is picked per character.
            this.m_FontEmSizes = new int [] { 15, 20, 25, 30, 35 };
            this.m_FontNames = new string [] 
                { "Comic Sans MS", "Arial", "Times New Roman", "Georgia", "Verdana", "Geneva" };
            this.m_FontStyles = new FontStyle [] {
                FontStyle.Bold, FontStyle.Italic, FontStyle.Regular, FontStyle.Strikeout, FontStyle.Underline };
            // One style is picked by index for each image. Cross and Horizontal appear twice in
            // the list, so each of them is chosen twice as often as any other style.
            this.m_HatchStyles = new HatchStyle []
                {
                    HatchStyle.BackwardDiagonal, HatchStyle.Cross, HatchStyle.DashedDownwardDiagonal,
                    HatchStyle.DashedHorizontal, HatchStyle.DashedUpwardDiagonal, HatchStyle.DashedVertical,
                    HatchStyle.DiagonalBrick, HatchStyle.DiagonalCross, HatchStyle.Divot, HatchStyle.DottedDiamond,
                    HatchStyle.DottedGrid, HatchStyle.ForwardDiagonal, HatchStyle.Horizontal,
                    HatchStyle.HorizontalBrick, HatchStyle.LargeCheckerBoard, HatchStyle.LargeConfetti,
                    HatchStyle.LargeGrid, HatchStyle.LightDownwardDiagonal, HatchStyle.LightHorizontal,
                    HatchStyle.LightUpwardDiagonal, HatchStyle.LightVertical, HatchStyle.Cross,
                    HatchStyle.Horizontal, HatchStyle.NarrowHorizontal, HatchStyle.NarrowVertical, 
                    HatchStyle.OutlinedDiamond, HatchStyle.Plaid, HatchStyle.Shingle, HatchStyle.SmallCheckerBoard, 
                    HatchStyle.SmallConfetti, HatchStyle.SmallGrid, HatchStyle.SolidDiamond, 
                    HatchStyle.Sphere, HatchStyle.Trellis, HatchStyle.Vertical, HatchStyle.Wave, HatchStyle.Weave,
                    HatchStyle.WideDownwardDiagonal, HatchStyle.WideUpwardDiagonal, HatchStyle.ZigZag 
                };
            Log4cplus.DEBUG_LogMessage ("Leave");
		}

        /// <summary>
        /// Sets a_CaptchaString to a_StringLen random characters and a_CaptchaImage to a new iWidth
        /// by a_iHeight 24-bit bitmap that shows them. The caller owns the bitmap and must dispose
        /// it; only the Graphics, brush and matrix are disposed here. On false, the ref values may
        /// already be set. If the string comes back empty, for example for a length above 11, no
        /// characters are drawn and the method still returns true.
        /// </summary>
        public bool GenerateCaptcha (int a_StringLen, int a_iHeight, int iWidth, ref string a_CaptchaString, ref Bitmap a_CaptchaImage)
        {
            Log4cplus.DEBUG_LogMessage ("Enter");

            bool bReturn = true;
            Graphics graphicObject = null;
            RectangleF rectDrawWindow;
            Brush hatchBrush = null;
            int iRed = 0;
            int iGreen = 0;
            int iBlue = 0;
            Matrix textMatrix = null;

            try
            {
                // Generate random string of specified length
                a_CaptchaString = this.GenerateRandromString (a_StringLen);
                a_CaptchaImage = new Bitmap (iWidth, a_iHeight, PixelFormat.Format24bppRgb);
                graphicObject = Graphics.FromImage (a_CaptchaImage);
                graphicObject.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                // Create base image
                rectDrawWindow = new RectangleF (0, 0, iWidth, a_iHeight);

                // Add random lines to the image for smearing attemps
                iRed = m_Random.Next (100, 255);
                iGreen = m_Random.Next (100, 255);
                iBlue = m_Random.Next (100, 255);
                // Next excludes its upper bound, so each channel of the pattern color is 100 to
                // 254. That keeps the pattern lighter than the 0 to 99 text channels chosen below,
                // and the hatch is laid over white.
                hatchBrush = new HatchBrush (m_HatchStyles [m_Random.Next (m_HatchStyles.Length)],
                    Color.FromArgb (iRed, iGreen, iBlue), Color.White);

                graphicObject.FillRectangle (hatchBrush, rectDrawWindow);

                textMatrix = new Matrix ();

                // Write the characters
                for (int i = 0; i < a_CaptchaString.Length; i++)
                {
                    Font captchaFont = null;
                    SolidBrush fontBrush = null;
                    // Integer division splits the width into length + 1 slots, and character i
                    // starts at slot i. For example, width 200 with 5 characters gives 200 / 6 =
                    // 33, so x = 0, 33, 66, 99, 132.
                    int fontLocationX = (iWidth / (a_CaptchaString.Length + 1)) * i;
                    textMatrix.Reset ();

                    string tmpStr = a_CaptchaString.Substring (i, 1);

                    captchaFont = new Font (m_FontNames [m_Random.Next (m_FontNames.Length)],
                   m_FontEmSizes [m_Random.Next (m_FontEmSizes.Length)],
                    m_FontStyles [m_Random.Next (m_FontStyles.Length)]);

                    iRed = m_Random.Next (0, 100);
                    iGreen = m_Random.Next (0, 100);
                    iBlue = m_Random.Next (0, 100);

                    fontBrush = new SolidBrush (Color.FromArgb (iRed, iGreen, iBlue));

                    // Next(40, 40) returns 40 because the bounds are equal, so every character's
                    // top edge is at y = 40.
                    graphicObject.DrawString (tmpStr, captchaFont, fontBrush, fontLocationX, m_Random.Next (40, 40));
                    graphicObject.ResetTransform ();
                    // The font and brush are created per character, so they are disposed inside
                    // the loop rather than in finally.
                    captchaFont.Dispose ();
                    fontBrush.Dispose ();
                }
            }
            catch (Exception e)
            {
                Log4cplus.ERROR_LogMessage (String.Format ("Error:  Exception Occurred, System error {0}, System Description {1}",
                    Marshal.GetLastWin32Error (), e.Message));
                bReturn = false;
            }
            finally
            {
                if (graphicObject != null) graphicObject.Dispose ();
                if (hatchBrush != null) hatchBrush.Dispose ();
                if (textMatrix != null) textMatrix.Dispose ();
            }

            Log4cplus.DEBUG_LogMessage ("Leave");

            return bReturn;
        }

        /// <summary>
        /// Takes the first a_StringLen characters of Path.GetRandomFileName with its dot removed.
        /// That name has the 8.3 form, which leaves 11 lowercase letters and digits. A length above
        /// 11 or below 0 makes Substring throw, and the method then returns an empty string instead
        /// of propagating the exception.
        /// </summary>
        protected string GenerateRandromString (int a_StringLen)
        {
            Log4cplus.DEBUG_LogMessage ("Enter");

            string sStr = null;

            try
            {
               sStr = Path.GetRandomFileName ().Replace (".", "").Substring (0, a_StringLen);
            }
            catch (Exception e)
            {
                Log4cplus.ERROR_LogMessage (String.Format ("Error:  Exception Occurred, System error {0}, System Description {1}",
                    Marshal.GetLastWin32Error (), e.Message));
                sStr = String.Empty;
            }

            Log4cplus.DEBUG_LogMessage ("Leave");
        
            return sStr;
        }
	}
}
