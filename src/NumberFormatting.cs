/*
 * Turns a double into short display text: a mantissa rounded to one decimal place, followed by a
 * suffix for its power of a thousand. formatNumber first divides by 1000 until the mantissa falls
 * below 999.95 and counts the steps in pow. The static SuffixScheme then picks one of five switch
 * branches that map pow to a suffix. All schemes use K, M, B and T, and differ only past
 * trillions, where they use repeated letters, short names, Roman numerals or characters from a
 * code range. The scheme is global, so changing it changes every formatted number at once.
 */
using UnityEngine;

public static class NumberFormatting {

    /// <summary>
    /// Selects the switch branch below. Values outside 1 to 5 match no case and leave the suffix
    /// empty, so 1500 would print as "1.5" with no K.
    /// </summary>
    public static int SuffixScheme = 5;
    
    public static string formatNumber(double num)
    {
        // Counts whole thousands even though it is a float. It only ever holds integers, so the
        // comparisons with integers below are exact.
        float pow = 0;
        // Each division by 1000 raises pow by one, leaving the mantissa in 0..999.94. A mantissa
        // of 999.95 or more would round to "1000.0", so it moves up to the next suffix too.
        // Negative values never enter the loop and get no suffix. An infinite value stops at pow 109.
        while (num >= 999.95 && pow < 109)
        {
            num /= 1000;
            pow++;
        }

        // Rounding happens after scaling; 999,960 has moved up to 0.99996 and prints "1.0M".
        string rounded = num.ToString("F1"); //round to 1 decimal place
        string powString = string.Empty;

        // Cases 1 to 4 set a suffix only when pow is below 100. Case 5 has no such bound and
        // relies on the loop capping pow at 109.
        switch (SuffixScheme)
        {
            // Doubled letters after trillions, lowercase first and then uppercase.
            case 1:
                if(pow < 100)
                {
                    // pow 0 means the input was below 999.95 and is shown unscaled.
                    if (pow == 0)
                    {
                        powString = string.Empty;
                    }
                    else if(pow == 1)
                    {
                        powString = "K";
                    }
                    else if(pow == 2)
                    {
                        powString = "M";
                    }
                    else if(pow == 3)
                    {
                        powString = "B";
                    }
                    else if(pow == 4)
                    {
                        powString = "T";
                    }
                    else if(pow >= 5 && pow <= 30)
                    {
                        // Example: pow 5 (1e15) gives 'a' and the suffix "aa". pow 30 gives "zz".
                        char powChar = (char)(97 + pow - 5); //a/A = 97, index can be 5 until 30, (z = 122)
                        powString = powChar.ToString() + powChar.ToString();
                    }
                    else if(pow >= 31 && pow <= 56)
                    {
                        // pow 31 gives "AA" and pow 56 gives "ZZ".
                        char powChar = (char)(65 + pow - 31);  // A = 65, into similar cases in lower alpha
                        powString = string.Empty + powChar + powChar;
                    }
                    else
                    {
                        // Every pow from 57 to 99 gets this same text, so those magnitudes can't
                        // be told apart.
                        powString = "OPOPOP";
                    }
                }
                break;

            // Short named suffixes, one for each pow from 1 to 13.
            case 2:
                if (pow < 100)
                {
                    if (pow == 0)
                    {
                        powString = string.Empty;
                    }
                    else if (pow == 1)
                    {
                        powString = "K";
                    }
                    else if (pow == 2)
                    {
                        powString = "M";
                    }
                    else if (pow == 3)
                    {
                        powString = "B";
                    }
                    else if (pow == 4)
                    {
                        powString = "T";
                    }
                    else if (pow == 5)
                    {
                        // Example: 2.5e16 divides five times to 25.0 and prints "25.0Qd".
                        powString = "Qd";
                    }
                    else if (pow == 6)
                    {
                        powString = "Qt";
                    }
                    else if (pow == 7)
                    {
                        powString = "S";
                    }
                    else if (pow == 8)
                    {
                        powString = "Sp";
                    }
                    else if (pow == 9)
                    {
                        powString = "O";
                    }
                    else if (pow == 10)
                    {
                        powString = "N";
                    }
                    else if (pow == 11)
                    {
                        powString = "Dc";
                    }
                    else if (pow == 12)
                    {
                        powString = "Uc";
                    }
                    else if (pow == 13)
                    {
                        powString = "Dd";
                    }
                    else
                    {
                        // pow 14 to 99 all print "over" after the mantissa, as in "1.0over".
                        powString = "over";
                    }
                }

                break;

            case 3:
                if (pow < 100)
                {
                    if (pow == 0)
                    {
                        powString = string.Empty;
                    }
                    else if (pow == 1)
                    {
                        powString = "K";
                    }
                    else if (pow == 2)
                    {
                        powString = "M";
                    }
                    else if (pow == 3)
                    {
                        powString = "B";
                    }
                    else if (pow == 4)
                    {
                        powString = "T";
                    }
                    else if (pow == 5)
                    {
                        powString = "I";
                    }
                    else if (pow == 6)
                    {
                        powString = "II";
                    }
                    else if (pow == 7)
                    {
                        powString = "III";
                    }
                    else if (pow == 8)
                    {
                        powString = "IV";
                    }
                    else if (pow == 9)
                    {
                        powString = "V";
                    }
                    else if (pow == 10)
                    {
                        powString = "VI";
                    }
                    else if (pow == 11)
                    {
                        powString = "VII";
                    }
                    else if (pow == 12)
                    {
                        powString = "VIII";
                    }
                    else if (pow == 13)
                    {
                        powString = "IX";
                    }
                    else if (pow == 14)
                    {
                        // pow 14 means 1e42 and prints X, the tenth step past trillions.
                        powString = "X";
                    }
                    else if (pow == 15)
                    {
                        powString = "XI";
                    }
                    else if (pow == 16)
                    {
                        powString = "XII";
                    }
                    else if (pow == 17)
                    {
                        powString = "XIII";
                    }
                    else if (pow == 18)
                    {
                        powString = "XIV";
                    }
                    else if (pow == 19)
                    {
                        powString = "XV";
                    }
                    else if (pow == 20)
                    {
                        powString = "XVI";
                    }
                    else if (pow == 21)
                    {
                        powString = "XVII";
                    }
                    else if (pow == 22)
                    {
                        powString = "XVIII";
                    }
                    else if (pow == 23)
                    {
                        powString = "XIX";
                    }
                    else if (pow == 24)
                    {
                        powString = "XX";
                    }
                    else if (pow == 25)
                    {
                        powString = "XXI";
                    }
                    else if (pow == 26)
                    {
                        powString = "XXII";
                    }
                    else if (pow == 27)
                    {
                        powString = "XXIII";
                    }
                    else if (pow == 28)
                    {
                        powString = "XXIV";
                    }
                    else if (pow == 29)
                    {
                        powString = "XXV";
                    }
                    else if (pow == 30)
                    {
                        powString = "XXVI";
                    }
                    else if (pow == 31)
                    {
                        powString = "XXVII";
                    }
                    else if (pow == 32)
                    {
                        powString = "XXVIII";
                    }
                    else if (pow == 33)
                    {
                        powString = "XXIX";
                    }
                    else if (pow == 34)
                    {
                        powString = "XXX";
                    }
                    else if (pow == 35)
                    {
                        powString = "XXXI";
                    }
                    else if (pow == 36)
                    {
                        powString = "XXXII";
                    }
                    else if (pow == 37)
                    {
                        powString = "XXXIII";
                    }
                    else if (pow == 38)
                    {
                        powString = "XXXIV";
                    }
                    else if (pow == 39)
                    {
                        powString = "XXXV";
                    }
                    else if (pow == 40)
                    {
                        powString = "XXXVI";
                    }
                    else if (pow == 41)
                    {
                        powString = "XXXVII";
                    }
                    else if (pow == 42)
                    {
                        powString = "XXXVIII";
                    }
                    else if (pow == 43)
                    {
                        powString = "XXXIX";
                    }
                    else if (pow == 44)
                    {
                        powString = "XL";
                    }
                    else if (pow == 45)
                    {
                        powString = "XLI";
                    }
                    else if (pow == 46)
                    {
                        powString = "XLII";
                    }
                    else if (pow == 47)
                    {
                        powString = "XLIII";
                    }
                    else if (pow == 48)
                    {
                        powString = "XLIV";
                    }
                    else if (pow == 49)
                    {
                        powString = "XLV";
                    }
                    else if (pow == 50)
                    {
                        powString = "XLVI";
                    }
                    else if (pow == 51)
                    {
                        powString = "XLVII";
                    }
                    else if (pow == 52)
                    {
                        powString = "XLVIII";
                    }
                    else if (pow == 53)
                    {
                        powString = "XLIX";
                    }
                    else if (pow == 54)
                    {
                        powString = "L";
                    }
                    else if (pow == 55)
                    {
                        powString = "LI";
                    }
                    else if (pow == 56)
                    {
                        powString = "LII";
                    }
                    else
                    {
                        // pow 57 to 99 all print "over".
                        powString = "over";
                    }
                }
                break;

            
            // Single characters from a run of codes starting at 945, one for each pow. The run
            // restarts in bands of 25 powers, and later bands repeat the character.
            case 4:
                if (pow < 100)
                {
                    if (pow == 0)
                    {
                        powString = string.Empty;
                    }
                    else if (pow == 1)
                    {
                        powString = "K";
                    }
                    else if (pow == 2)
                    {
                        powString = "M";
                    }
                    else if (pow == 3)
                    {
                        powString = "B";
                    }
                    else if (pow == 4)
                    {
                        powString = "T";
                    }
                    else if (pow >= 5 && pow <= 29)
                    {
                        // pow 5 uses code 945 itself, and pow 29 uses 945 + 29 - 5 = 969.
                        char powChar = (char)(945 + pow - 5);
                        powString = powChar.ToString();
                    }
                    else if (pow >= 30 && pow <= 54)
                    {
                        // The run restarts at 945 for pow 30, this time with the character written
                        // twice. pow 54 uses 969 twice.
                        char powChar = (char)(945 + pow - 30);
                        powString = powChar.ToString() + powChar.ToString();
                    }
                    else if (pow >= 55 && pow <= 79)
                    {
                        // The third band starts at pow 55 and writes the character three times.
                        char powChar = (char)(945 + pow - 55);
                        powString = powChar.ToString() + powChar.ToString() + powChar.ToString();
                    }
                    else if (pow >= 80 && pow <= 104)
                    {
                        // pow is below 100 here, so only pow 80 to 99 reach this band. It restarts
                        // at 945 and writes the character three times.
                        char powChar = (char)(945 + pow - 80);
                        powString = powChar.ToString() + powChar.ToString() + powChar.ToString();
                    }
                    else
                    {
                        powString = "OVER";
                    }
                }
                break;

            // The default scheme. The letter is repeated once more with each band of 26 powers:
            // twice from pow 5, three times from 31, four times from 57 and five times from 83.
            case 5:
                if (pow == 0)
                {
                    powString = string.Empty;
                }
                else if(pow == 1)
                {
                    powString = "K";
                }
                else if(pow == 2)
                {
                    powString = "M";
                }
                else if(pow == 3)
                {
                    powString = "B";
                }
                else if(pow == 4)
                {
                    powString = "T";
                }

                else if(pow >= 5 && pow <= 30)
                {
                    // Example: 1e18 divides six times to 1.0 with pow 6, which gives 'b' and
                    // "1.0bb".
                    char powChar = (char)(97 + pow - 5); //a/A = 97, index can be 5 until 30, (z = 122)
                    powString = powChar.ToString() + powChar.ToString();
                }
                else if(pow >= 31 && pow <= 56)
                {
                    // pow 31 gives "aaa" and pow 56 gives "zzz".
                    char powChar = (char)(97 + pow - 31);
                    powString = powChar.ToString() + powChar.ToString()+ powChar.ToString();
                }
                else if(pow >= 57 && pow <= 82)
                {
                    // pow 57 gives "aaaa", the same letter written four times.
                    char powChar = (char)(97 + pow - 57);
                    powString = powChar.ToString() + powChar.ToString()+ powChar.ToString() + powChar.ToString();
                }
                else if(pow >= 83 && pow <= 108)
                {
                    // pow 83 gives "aaaaa". Double.MaxValue, about 1.797e308, stops at pow 102
                    // with mantissa 179.7, so it prints "179.8ttttt".
                    char powChar = (char)(97 + pow - 83);
                    powString = powChar.ToString() + powChar.ToString()+ powChar.ToString() + powChar.ToString()+ powChar.ToString();
                }
                else
                {
                    // Double.MaxValue is about 1.8e308, so pow tops out near 102 and only an
                    // infinite input, stopped at pow 109, gets here.
                    powString = "OVER";
                }
                break;
        }

        // Example: 1,234,567 scales twice to 1.234567 and returns "1.2M". 500 stays below the
        // threshold and returns "500.0".
        return rounded + powString;
    }
}
