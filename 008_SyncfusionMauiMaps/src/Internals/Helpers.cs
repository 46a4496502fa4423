/*
 * Copies a contiguous range of an array, either in order or reversed. The shape reader uses these
 * copies to cut fixed-width fields out of the file bytes before BitConverter decodes them.
 */
namespace Syncfusion.Maui.Maps.Internals
{
    internal static class Helpers
    {
        /// <summary>
        /// Copies the elements from startIndex up to, but not including, endIndex. A negative
        /// endIndex counts back from the end, so for a 10-element array an endIndex of -2 becomes
        /// 8.
        /// </summary>
        public static T[] Split<T>(T[] arrayToSplit, int startIndex, int endIndex)
        {
            if (endIndex < 0)
            {
                endIndex = arrayToSplit.Length + endIndex;
            }

            int length = endIndex - startIndex;
            T[] splitArray = new T[length];

            for (int i = 0; i < length; i++)
            {
                splitArray[i] = arrayToSplit[i + startIndex];
            }

            return splitArray;
        }

        /// <summary>
        /// Covers the same range as Split but fills the result back to front, so bytes a,b,c,d come
        /// back as d,c,b,a.
        /// </summary>
        public static T[] SplitReverse<T>(T[] arrayToSplit, int startIndex, int endIndex)
        {
            if (endIndex < 0)
            {
                endIndex = arrayToSplit.Length + endIndex;
            }

            int length = endIndex - startIndex;
            T[] splitArray = new T[length];
            int j = 0;
            for (int i = length - 1; i >= 0; i--)
            {
                splitArray[j] = arrayToSplit[i + startIndex];
                j++;
            }

            return splitArray;
        }
    }
}
