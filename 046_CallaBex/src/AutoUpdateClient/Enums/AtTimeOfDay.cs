/*
 * Names each hour of the day from 0 to 23, and each member's numeric value equals its hour, so a
 * value casts to or from an int hour directly.
 */
namespace CallaBex.AutoUpdateClient.Enums
{
    public enum AtTimeOfDay
    {
        At_00_Oclock = 0,
        At_01_Oclock = 1,
        At_02_Oclock = 2,
        At_03_Oclock = 3,
        At_04_Oclock = 4,
        At_05_Oclock = 5,
        At_06_Oclock = 6,
        At_07_Oclock = 7,
        At_08_Oclock = 8,
        At_09_Oclock = 9,
        At_10_Oclock = 10,
        At_11_Oclock = 11,
        At_12_Oclock = 12,
        At_13_Oclock = 13,
        At_14_Oclock = 14,
        At_15_Oclock = 15,
        At_16_Oclock = 16,
        At_17_Oclock = 17,
        At_18_Oclock = 18,
        At_19_Oclock = 19,
        At_20_Oclock = 20,
        At_21_Oclock = 21,
        At_22_Oclock = 22,
        At_23_Oclock = 23,
    }
}
