/*
 * Maps scanner paper size values to display names, localized size descriptions and width/height
 * pairs. GetPaperSizeDescription picks a unit from the current UI culture, asks
 * GetPaperSizeDimensions for the figures and formats them with resource strings. The two-argument
 * GetPaperSizeDimensions always works in inches. Dimensions come from fixed tables built on each
 * call: millimetres are the base for both metric units, and negative sentinels mark the Min and
 * Max sizes. Orientation is applied last by swapping the pair.
 */
using System;
using WelraNia.Common.Properties;
using Galtarix.Eclipse.Toolkit.ScannerSetting;
using System.Threading;

namespace WelraNia.Common
{
    public class PaperHelper
    {
        /// <summary>
        /// None, and any value without a case, yields an empty string rather than an exception,
        /// unlike GetPaperSizeDimensions, which throws for unlisted values.
        /// </summary>
        public static string GetPaperSizeName(PaperSize size)
        {
            string strResult;
            switch (size)
            {
                case PaperSize.None:
                    strResult = string.Empty;
                    break;
                case PaperSize.A0:
                case PaperSize.A1:
                case PaperSize.A2:
                case PaperSize.A3:
                case PaperSize.A4:
                case PaperSize.A5:
                case PaperSize.Ledger:
                case PaperSize.B0:
                case PaperSize.B1:
                case PaperSize.B2:
                case PaperSize.B3:
                case PaperSize.B4:
                case PaperSize.B5:
                case PaperSize.B6:
                case PaperSize.ISO_B5:
                    // These sizes use the enum member's own name as display text, so renaming a
                    // member changes what the user sees.
                    strResult = size.ToString();
                    break;
                // Legal, Letter, Min and Max take localized names from resources instead of the
                // member name.
                case PaperSize.Legal:
                    strResult = Resources.PAPER_SIZE_NAME_LEGAL;
                    break;
                case PaperSize.Letter:
                    strResult = Resources.PAPER_SIZE_NAME_LETTER;
                    break;
                case PaperSize.Min:
                    strResult = Resources.PAPER_SIZE_NAME_MIN;
                    break;
                case PaperSize.Max:
                    strResult = Resources.PAPER_SIZE_NAME_MAX;
                    break;
                default:
                    strResult = string.Empty;
                    break;
            }
            return strResult;
        }

        public static string GetPaperSizeDescription(PaperSize size, PaperOrientation orientation)
        {
            // The unit comes from the UI culture, independently of the region check that
            // PageSetupDialogExtension uses for margins.
            UnitType unitType = GetCurrenCultureUnitType();

            double[] dims = GetPaperSizeDimensions(size, orientation, unitType);
            double w = dims[0];
            double h = dims[1];

            string description;
            // The -1 and -2 sentinels are set with width equal to height, so checking w alone
            // works whichever way orientation ordered the pair.
            if (w == -1)
            {
                description = Resources.PAPER_SIZE_MAX_DESCRIPTION;
            }
            else if (w == -2)
            {
                description = Resources.PAPER_SIZE_MIN_DESCRIPTION;
            }
            else if (unitType == UnitType.Inch)
            {
                // The inch format receives the raw table values, for example 8.3 and 11.7 for A4
                // portrait. None arrives here as 0 by 0 and is formatted like any other size.
                description = string.Format(Resources.PAPER_SIZE_IN_INCHES_FORMAT, w, h);
            }
            else if (unitType == UnitType.Centimeter)
            {
                // Centimetre and millimetre share one format string; its double-quote characters
                // are replaced by the unit suffix afterwards. For example, A4 in centimetres is
                // formatted from 21 and 29.7.
                description = string.Format(Resources.PAPER_SIZE_DESCRIPTION_FORMAT, w, h);
                description = description.Replace("\"", " cm");
            }
            else
            {
                // Millimetre is the fallback unit and receives the whole-number table values, such
                // as 210 and 297 for A4.
                description = string.Format(Resources.PAPER_SIZE_DESCRIPTION_FORMAT, w, h);
                description = description.Replace("\"", " mm");
            }
            return description;
        }

        /// <summary>
        /// Compares the lowercased UI culture name and its parent's name against fixed lists,
        /// checking the centimetre list before English. For example, fr-CA has parent fr and gives
        /// Centimeter, en-GB has parent en and gives Inch, and de-DE matches neither list and gives
        /// Millimeter.
        /// </summary>
        private static UnitType GetCurrenCultureUnitType()
        {
            string strCultureName = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
            string strParentCultureName = Thread.CurrentThread.CurrentUICulture.Parent.Name.ToLower();

            if ((strCultureName == "zh-chs") || (strParentCultureName == "zh-chs")    // Chinese-Simplified
                || (strCultureName == "zh-cht") || (strParentCultureName == "zh-cht") // Chinese-Traditional
                || (strCultureName == "pt-br") || (strParentCultureName == "pt-br")   // Portuguese-Brazil
                || (strCultureName == "fr") || (strParentCultureName == "fr")         // French
                || (strCultureName == "ko") || (strParentCultureName == "ko"))        // Korean
            {
                return UnitType.Centimeter;
            }
            else if ((strCultureName == "en") || (strParentCultureName == "en"))
            {
                return UnitType.Inch;
            }

            // Every culture outside both lists ends here, including the invariant culture, whose
            // name is empty.
            return UnitType.Millimeter;
        }

        /// <summary>
        /// Convenience overload fixed to inches, regardless of the current culture.
        /// </summary>
        public static double[] GetPaperSizeDimensions(PaperSize size, PaperOrientation orientation)
        {
            return GetPaperSizeDimensions(size, orientation, UnitType.Inch);
        }

        /// <summary>
        /// Returns {width, height} for Portrait and {height, width} for any other orientation. None
        /// gives {0, 0}, Min gives -2 and Max gives -1 in both slots, and a value without a case
        /// throws ArgumentOutOfRangeException. Every unit other than Inch reads the millimetre
        /// tables.
        /// </summary>
        public static double[] GetPaperSizeDimensions(PaperSize size, PaperOrientation orientation, UnitType unitType)
        {
            //If the images thare scaled, the dimensions are not acurate (they not mention on standards).
            //e.g.: The A5 paper has the width=148mm, but the scanned image could have width=147mm
            int[] paperSizeWidthMmTemp = { 841,  594, 420, 297, 210, 148, 105, 74,  52,  37,  26,  105 };
            // For A-series cases the switch reads index n for An, so A0 reads index 0 and A5 reads
            // index 5.
            int[] paperSizeHeightMmTemp = { 1189, 841, 594, 420, 297, 210, 148, 105, 74,  52,  37,  148 };
            // Inch counterparts of the millimetre tables, each with one decimal place; they are
            // read only in the Inch branch.
            double[] paperSizeWidthInchTemp = { 33.1, 23.4, 16.5, 11.7, 8.3, 5.8, 4.1, 2.9, 2.0, 1.5, 1.0, 4.1 };
            double[] paperSizeHeightInchTemp = { 46.8, 33.1, 23.4, 16.5, 11.7, 8.3, 5.8, 4.1, 2.9, 2.0, 1.5, 5.8 };

            //These values have been taken to fit the entire page of the image in it or on the screen (view in thumbnail)
            int[] paperSizeWidthMmTemp2 = { 1000, 707, 500, 353, 250, 176, 125, 88, 62, 44, 31 };
            // B-series cases read index n for Bn from these larger tables. ISO_B5 reads the same
            // index 5 as B5, so the two report identical sizes.
            int[] paperSizeHeightMmTemp2 = { 1414, 1000, 707, 500, 353, 250, 176, 125, 88, 62, 44 };
            double[] paperSizeWidthInchTemp2 = { 39.4, 27.8, 19.7, 13.9, 9.8, 6.9, 4.9, 3.5, 2.4, 1.7, 1.2 };
            double[] paperSizeHeightInchTemp2 = { 55.7, 39.4, 27.8, 19.7, 13.9, 9.8, 6.9, 4.9, 3.5, 2.4, 1.7 };

            // These stay 0 for None, which breaks out of either switch without assigning them.
            double w = 0;
            double h = 0;

            if (unitType == UnitType.Inch)
            {
                switch (size)
                {
                    case PaperSize.None:
                        break;
                    case PaperSize.A0:
                        w = paperSizeWidthInchTemp[0];
                        h = paperSizeHeightInchTemp[0];
                        break;
                    case PaperSize.A1:
                        w = paperSizeWidthInchTemp[1];
                        h = paperSizeHeightInchTemp[1];
                        break;
                    case PaperSize.A2:
                        w = paperSizeWidthInchTemp[2];
                        h = paperSizeHeightInchTemp[2];
                        break;
                    case PaperSize.A3:
                        w = paperSizeWidthInchTemp[3];
                        h = paperSizeHeightInchTemp[3];
                        break;
                    case PaperSize.A4:
                        w = paperSizeWidthInchTemp[4];
                        h = paperSizeHeightInchTemp[4];
                        break;
                    case PaperSize.A5:
                        w = paperSizeWidthInchTemp[5];
                        h = paperSizeHeightInchTemp[5];
                        break;
                    // ISO_B5 shares entry 5 with B5, giving 6.9 by 9.8 inches in portrait.
                    case PaperSize.ISO_B5:
                        w = paperSizeWidthInchTemp2[5];
                        h = paperSizeHeightInchTemp2[5];
                        break;
                    // Ledger, Legal and Letter use fixed values outside the tables: 11x17, 8.5x14
                    // and 8.5x11 inches.
                    case PaperSize.Ledger:
                        w = 11;
                        h = 17;
                        break;
                    case PaperSize.B0:
                        w = paperSizeWidthInchTemp2[0];
                        h = paperSizeHeightInchTemp2[0];
                        break;
                    case PaperSize.B1:
                        w = paperSizeWidthInchTemp2[1];
                        h = paperSizeHeightInchTemp2[1];
                        break;
                    case PaperSize.B2:
                        w = paperSizeWidthInchTemp2[2];
                        h = paperSizeHeightInchTemp2[2];
                        break;
                    case PaperSize.B3:
                        w = paperSizeWidthInchTemp2[3];
                        h = paperSizeHeightInchTemp2[3];
                        break;
                    case PaperSize.B4:
                        w = paperSizeWidthInchTemp2[4];
                        h = paperSizeHeightInchTemp2[4];
                        break;
                    case PaperSize.B5:
                        w = paperSizeWidthInchTemp2[5];
                        h = paperSizeHeightInchTemp2[5];
                        break;
                    case PaperSize.B6:
                        w = paperSizeWidthInchTemp2[6];
                        h = paperSizeHeightInchTemp2[6];
                        break;
                    case PaperSize.Legal:
                        w = 8.5;
                        h = 14;
                        break;
                    case PaperSize.Letter:
                        w = 8.5;
                        h = 11;
                        break;
                    case PaperSize.Min:
                        w = h = -2; //this will be translated to "Smaller paper size than standard A0-A10"
                        break;
                    case PaperSize.Max:
                        w = h = -1; //this will be translated to "Larger paper size than standard A0-A10"
                        break;
                    default:
                        // Reached for any PaperSize value without a case, including values cast
                        // from out-of-range integers.
                        throw new ArgumentOutOfRangeException();
                }
            }
            else
            {
                switch (size)
                {
                    case PaperSize.None:
                        break;
                    case PaperSize.A0:
                        w = paperSizeWidthMmTemp[0];
                        h = paperSizeHeightMmTemp[0];
                        break;
                    case PaperSize.A1:
                        w = paperSizeWidthMmTemp[1];
                        h = paperSizeHeightMmTemp[1];
                        break;
                    case PaperSize.A2:
                        w = paperSizeWidthMmTemp[2];
                        h = paperSizeHeightMmTemp[2];
                        break;
                    case PaperSize.A3:
                        w = paperSizeWidthMmTemp[3];
                        h = paperSizeHeightMmTemp[3];
                        break;
                    case PaperSize.A4:
                        w = paperSizeWidthMmTemp[4];
                        h = paperSizeHeightMmTemp[4];
                        break;
                    case PaperSize.A5:
                        w = paperSizeWidthMmTemp[5];
                        h = paperSizeHeightMmTemp[5];
                        break;
                    case PaperSize.ISO_B5:
                        w = paperSizeWidthMmTemp2[5];
                        h = paperSizeHeightMmTemp2[5];
                        break;
                    // The metric figures for Ledger, Legal and Letter are whole millimetres:
                    // 279x432, 216x356 and 216x279.
                    case PaperSize.Ledger:
                        w = 279;
                        h = 432;
                        break;
                    case PaperSize.B0:
                        w = paperSizeWidthMmTemp2[0];
                        h = paperSizeHeightMmTemp2[0];
                        break;
                    case PaperSize.B1:
                        w = paperSizeWidthMmTemp2[1];
                        h = paperSizeHeightMmTemp2[1];
                        break;
                    case PaperSize.B2:
                        w = paperSizeWidthMmTemp2[2];
                        h = paperSizeHeightMmTemp2[2];
                        break;
                    case PaperSize.B3:
                        w = paperSizeWidthMmTemp2[3];
                        h = paperSizeHeightMmTemp2[3];
                        break;
                    case PaperSize.B4:
                        w = paperSizeWidthMmTemp2[4];
                        h = paperSizeHeightMmTemp2[4];
                        break;
                    case PaperSize.B5:
                        w = paperSizeWidthMmTemp2[5];
                        h = paperSizeHeightMmTemp2[5];
                        break;
                    case PaperSize.B6:
                        w = paperSizeWidthMmTemp2[6];
                        h = paperSizeHeightMmTemp2[6];
                        break;
                    case PaperSize.Legal:
                        w = 216;
                        h = 356;
                        break;
                    case PaperSize.Letter:
                        w = 216;
                        h = 279;
                        break;
                    case PaperSize.Min:
                        w = h = -2; //this will be translated to "Smaller paper size than standard A0-A10"
                        break;
                    case PaperSize.Max:
                        w = h = -1; //this will be translated to "Larger paper size than standard A0-A10"
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                // Round ex. 21/29 cm otherwise 21.1/29.2
                if ((unitType == UnitType.Centimeter) && (w > 0))
                {
                    // Centimetres are the millimetre values divided by 10 and rounded to one
                    // decimal, so B4 (250x353) becomes 25x35.3. The w > 0 test leaves the Min/Max
                    // sentinels and None at their raw values.
                    w = Math.Round(w / 10, 1);
                    h = Math.Round(h / 10, 1);
                }
            }

            // Orientation is applied after unit conversion, and any value other than Portrait
            // swaps the pair; for example, A4 landscape in inches is {11.7, 8.3}.
            return (orientation == PaperOrientation.Portrait) ? new double[] { w, h } : new double[] { h, w };
        }
    }
}
