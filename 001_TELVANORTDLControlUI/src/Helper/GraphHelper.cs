/*
 * Maps a total count to a step size from a fixed ladder, with two ladders with different
 * thresholds. The returned step grows with the count.
 */
namespace TELVANOR.TDLControl.UI.Helper
{
    public static class GraphHelper
    {
        /// <summary>
        /// Gets the count of the major.
        /// </summary>
        /// <param name="totalCount">The total count.</param>
        /// <returns></returns>
        public static int GetMajorCount(int totalCount)
        {
            // Zero gives 10, not 1. Negative counts fall into the next branch and give 1.
            if (totalCount == 0)
            {
                return 10;
            }
            else if (totalCount <= 50)
            {
                // For counts up to 5000, the count divided by the step stays at most 50: 80/2 is
                // 40, and 175/5 is 35.
                return 1;
            }
            else if (totalCount > 50 && totalCount <= 80)
            {
                return 2;
            }
            else if (totalCount > 80 && totalCount <= 175)
            {
                return 5;
            }
            else if (totalCount > 175 && totalCount <= 350)
            {
                return 10;
            }
            else if (totalCount > 350 && totalCount <= 600)
            {
                return 20;
            }
            else if (totalCount > 600 && totalCount <= 800)
            {
                // 700 gives 25, so 28 steps.
                return 25;
            }
            else if (totalCount > 800 && totalCount <= 1500)
            {
                return 50;
            }
            else if (totalCount > 1500 && totalCount <= 2500)
            {
                return 100;
            }
            else if (totalCount > 2500 && totalCount <= 4000)
            {
                return 200;
            }
            else if (totalCount > 4000 && totalCount <= 5000)
            {
                return 250;
            }
            else
            {
                // Counts above 5000 all give 500, so steps keep growing: 20000 gives 40 and 50000
                // gives 100.
                return 500;
            }
        }

        /// <summary>
        /// Same shape as GetMajorCount but with lower thresholds. For counts up to 5000, the count
        /// divided by the step stays at most 25.
        /// </summary>
        public static int GetMajorCountExternalIn(int totalCount)
        {
            // Zero also gives 10 here, and negative counts give 1.
            if (totalCount == 0)
            {
                return 10;
            }
            else if (totalCount <= 25)
            {
                return 1;
            }
            else if (totalCount > 25 && totalCount <= 50)
            {
                return 2;
            }
            else if (totalCount > 50 && totalCount <= 125)
            {
                return 5;
            }
            else if (totalCount > 125 && totalCount <= 250)
            {
                // 200 gives 10, so 20 steps, where GetMajorCount would give 10 steps of 20 at 200.
                return 10;
            }
            else if (totalCount > 250 && totalCount <= 400)
            {
                return 20;
            }
            else if (totalCount > 400 && totalCount <= 625)
            {
                return 25;
            }
            else if (totalCount > 625 && totalCount <= 800)
            {
                return 50;
            }
            else if (totalCount > 800 && totalCount <= 1800)
            {
                return 100;
            }
            else if (totalCount > 1800 && totalCount <= 3500)
            {
                return 200;
            }
            else if (totalCount > 3500 && totalCount <= 5000)
            {
                return 250;
            }
            else
            {
                // Above 5000 the step is fixed at 500.
                return 500;
            }
        }
    }
}
