/*
 * Device models the library tells apart.
 */
namespace calriVio.Core.iPhoneData
{
    public enum IPodFamily
    {
        Unknown,
        iPod_Shuffle_Gen1, iPod_Shuffle_Gen2, iPod_Shuffle_Gen3, iPod_Shuffle_Gen4,
        iPod_Touch_4, iPod_Touch_5, iPod_Touch_6, iPod_Touch_7,
        iPhone_3GS, iPhone_4, iPhone_4S, iPhone_5, iPhone_5C, iPhone_5S, iPhone_6, iPhone_6_Plus,
        iPhone_6S, iPhone_6S_Plus, iPhone_SE, iPhone_7, iPhone_7_Plus, iPhone_8, iPhone_8_Plus,
        iPhone_X, iPhone_XR, iPhone_XS, iPhone_XS_Max, iPhone_11, iPhone_11_Pro, iPhone_11_Pro_Max,
        iPhone_SE_GEN2,
        iPad_1, iPad_2, iPad_3, iPad_4, iPad_5, iPad_6, iPad_7, iPad_8,
        iPad_Air, iPad_Air2, iPad_Air3, iPad_Air4,
        iPad_mini, iPad_mini_2, iPad_mini_3, iPad_mini_4, iPad_mini_5,
        iPad_Pro_9_7_GEN1, iPad_Pro_12_9_GEN1, iPad_Pro_10_5_GEN2, iPad_Pro_12_9_GEN2,
        iPad_Pro_11_GEN2, iPad_Pro_12_9_GEN3, iPad_Pro_11_GEN3, iPad_Pro_12_9_GEN4
    }
}
