/*
 * Orders Dicom images for sorting by a chain of keys, such as series, then slice location, then
 * image number. The constructor turns a key string into a criterion code once. Compare then
 * applies that code's chain of tie-breaks to each pair and reduces the final difference to -1, 0
 * or 1.
 */
using System;
using System.Collections.Generic;

namespace Valvivio.Vallerix
{
    public class DicomComparer:IComparer<Dicom>
    {
        /// <summary>
        /// Set once by the constructor to 0, 1, 2 or 4, one value for each of the four accepted key
        /// strings.
        /// </summary>
        int criterion;

        public DicomComparer(string s)
        {
            if (s == "Se>Im")
            {
                criterion = 0;
            }
            else if (s == "Se>SL>Im")
            {
                criterion = 1;
            }
            else if (s == "SL>Se>Im")
            {
                criterion = 2;
            }
            else if (s == "Se>Ec>Im")
            {
                criterion = 4;
            }
            else
            {
                // Any other key string, including one with different case or spacing, throws here
                // rather than falling back to a default order.
                throw new DicomComparerException();
            }
        }

        public int Compare(Dicom dx, Dicom dy)
        {
            // Each key difference is taken in double, so large IDs cannot wrap and fractional
            // slice locations keep their fraction. The next key is consulted only while the
            // difference is still zero.
            double ret;
            switch (criterion)
            {
                case 0:
                    ret = (double)dx.SeriesID - (double)dy.SeriesID;//ID of series
                    if (ret == 0)
                    {
                        ret = (double)dx.ImageID - (double)dy.ImageID;//ID of Image
                    }
                    if (ret == 0)
                    {
                        // File name is the final tie-break only in this order, so two files with
                        // equal series and image IDs still get a fixed relative order.
                        ret = dx.FileName.CompareTo(dy.FileName);//Filename
                    }
                    break;

                case 1:
                    ret = (double)dx.SeriesID - (double)dy.SeriesID;//ID of series
                    if (ret == 0)
                    {
                        ret = dx.SliceLocation - dy.SliceLocation;//SliceLocation
                    }
                    if (ret == 0)
                    {
                        ret = (double)dx.ImageID - (double)dy.ImageID;//ID of Image
                    }
                    break;

                case 2:
                    ret = dx.SliceLocation - dy.SliceLocation;//SliceLocation
                    if (ret == 0)
                    {
                        ret = (double)dx.SeriesID - (double)dy.SeriesID;//ID of series
                    }
                    if (ret == 0)
                    {
                        ret = (double)dx.ImageID - (double)dy.ImageID;//ID of Image
                    }
                    break;

                case 4:
                    ret = (double)dx.SeriesID - (double)dy.SeriesID;//ID of series
                    if (ret == 0)
                    {
                        ret = (double)dx.EchoNumber - (double)dy.EchoNumber;//ID of EchoNumber
                    }
                    if (ret == 0)
                    {
                        ret = (double)dx.ImageID - (double)dy.ImageID;//ID of Image
                    }
                    break;
                default:
                    ret = 0;
                    break;

            }
            // Only the sign is kept: series 3 against series 5 gives -2.0 and returns -1, and a
            // slice difference of 0.4 returns 1.
            return ret > 0 ? 1 : (ret < 0 ? -1 : 0);
        }

    }

}
