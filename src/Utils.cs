/*
 * Maps positions from an 800 by 480 layout to the current screen, so getX(400) is 960 at a width
 * of 1920.
 */
using UnityEngine;

public class Utils
{
    public static float getX(float valX)
    {
        float tmpX = (valX / 800) * 100;
        return ((tmpX / 100) * Screen.width);
    }
    public static float getY(float valY)
    {
        float tmpY = (valY / 480) * 100;
        return ((tmpY / 100) * Screen.height);
    }
}
