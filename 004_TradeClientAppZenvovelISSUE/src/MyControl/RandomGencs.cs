/*
 * Scales a set of volumes to bar widths relative to the largest one.
 */
using System;

namespace DrawLabel
{
    /// <summary>
    /// 五档挂单量比例条的宽度
    /// </summary>
    public static class RandomGencs
    {
        /// <summary>
        /// 按挂单量的比例计算各档比例条的宽度：量最大的一档占满宽度，其余按量缩放
        /// </summary>
        /// <param name="volumes">各档挂单量</param>
        /// <param name="width">最大宽度</param>
        /// <returns>各档宽度，与 volumes 一一对应</returns>
        public static int[] GetRandWidth(double[] volumes, int width)
        {
            int[] widths = new int[volumes.Length];
            double max = 0;
            foreach (double volume in volumes)
            {
                max = Math.Max(max, volume);
            }
            if (max <= 0)
            {
                return widths;
            }
            for (int i = 0; i < volumes.Length; i++)
            {
                // Negative volumes count as 0. Example: volumes {50, 100, -5} with width 80 give
                // {40, 80, 0}; when every volume is 0 or less, or the array is empty, all widths
                // stay 0.
                widths[i] = (int)Math.Round(Math.Max(volumes[i], 0) / max * width);
            }
            return widths;
        }
    }
}
