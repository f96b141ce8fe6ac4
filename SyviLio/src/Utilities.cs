/*
 * Rounds a float down in magnitude to a power of ten, keeping its sign.
 */
using System;

namespace SyviLio
{
    public class Utilities
    {
        public static float MostSignificantDigit(float Value)
        {
            // Find the order of our whole number
            float g = 1;
            float x = Math.Abs(Value);
            float Sgn = Math.Sign(Value);

            // Example: for 350, g grows to 1000, so 100 is returned.
            if (x > 1)
            {
                while (g <= x)
                {
                    g *= 10;
                }
                return (int)(Sgn * g / 10);
            }

            // Example: 0.05 gives 0.01, and exactly 1 gives 1.
            while (g > x)
            {
                g /= 10;
            }

            return Sgn * g;
        }

    }
}
