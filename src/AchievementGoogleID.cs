using UnityEngine;

public static class AchievementGoogleID
{

    /// <summary>
    /// Tier I; a given index means the same position in every tier, since all five arrays have the
    /// same length and order.
    /// </summary>
    public static string[] achievementI = {

        "ACHIEVEMENT_I_0_ID", //0
        "ACHIEVEMENT_I_1_ID", 
        "ACHIEVEMENT_I_2_ID", 
        "ACHIEVEMENT_I_3_ID", 
        "ACHIEVEMENT_I_4_ID", 
        "ACHIEVEMENT_I_5_ID", 
        "ACHIEVEMENT_I_6_ID", 
        "ACHIEVEMENT_I_7_ID", 
        "ACHIEVEMENT_I_8_ID", 
        "ACHIEVEMENT_I_9_ID", //9

    };

    /// <summary>
    /// Tier II, with the same ten-slot layout as tier I.
    /// </summary>
    public static string[] achievementII = {

        "ACHIEVEMENT_II_0_ID", //0
        "ACHIEVEMENT_II_1_ID", 
        "ACHIEVEMENT_II_2_ID", 
        "ACHIEVEMENT_II_3_ID", 
        "ACHIEVEMENT_II_4_ID", 
        "ACHIEVEMENT_II_5_ID", 
        "ACHIEVEMENT_II_6_ID", 
        "ACHIEVEMENT_II_7_ID", 
        "ACHIEVEMENT_II_8_ID", 
        "ACHIEVEMENT_II_9_ID", //9
      
    };

    /// <summary>
    /// Tier III, with the same ten-slot layout.
    /// </summary>
    public static string[] achievementIII = {

        "ACHIEVEMENT_III_0_ID", //0
        "ACHIEVEMENT_III_1_ID", 
        "ACHIEVEMENT_III_2_ID", 
        "ACHIEVEMENT_III_3_ID", 
        "ACHIEVEMENT_III_4_ID", 
        "ACHIEVEMENT_III_5_ID", 
        "ACHIEVEMENT_III_6_ID", 
        "ACHIEVEMENT_III_7_ID", 
        "ACHIEVEMENT_III_8_ID", 
        "ACHIEVEMENT_III_9_ID", //9
     
    };

    /// <summary>
    /// Tier IV, with the same ten-slot layout.
    /// </summary>
    public static string[] achievementIV = {

        "ACHIEVEMENT_IV_0_ID", //0
        "ACHIEVEMENT_IV_1_ID", 
        "ACHIEVEMENT_IV_2_ID", 
        "ACHIEVEMENT_IV_3_ID", 
        "ACHIEVEMENT_IV_4_ID", 
        "ACHIEVEMENT_IV_5_ID", 
        "ACHIEVEMENT_IV_6_ID", 
        "ACHIEVEMENT_IV_7_ID", 
        "ACHIEVEMENT_IV_8_ID", 
        "ACHIEVEMENT_IV_9_ID", //9
      
    };

    /// <summary>
    /// Tier V, with the same ten-slot layout.
    /// </summary>
    public static string[] achievementV = {

        "ACHIEVEMENT_V_0_ID", //0
        "ACHIEVEMENT_V_1_ID", 
        "ACHIEVEMENT_V_2_ID", 
        "ACHIEVEMENT_V_3_ID", 
        "ACHIEVEMENT_V_4_ID", 
        "ACHIEVEMENT_V_5_ID", 
        "ACHIEVEMENT_V_6_ID", 
        "ACHIEVEMENT_V_7_ID", 
        "ACHIEVEMENT_V_8_ID", 
        "ACHIEVEMENT_V_9_ID", //9
       
    };


}
