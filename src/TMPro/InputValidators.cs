using System;
using UnityEngine;


namespace TMPro
{
    /// <summary>
    /// Simple example that only validates if the input character is a numeric character between 0 to 9.
    /// </summary>
    [Serializable]
    public class TMP_DigitValidator : TMP_InputValidator
    {
        // Custom text input validation function
        public override char Validate(ref string text, ref int pos, char ch)
        {
            // A digit is inserted at the caret and the caret moved one place; anything else returns
            // char 0 and leaves text and pos unchanged.
            if (ch >= '0' && ch <= '9')
            {
                text = text.Insert(pos, ch.ToString());
                pos += 1;
                return ch;
            }
            return (char)0;
        }
    }


    /// <summary>
    /// Example that only allow input of numeric character and auto formatting of a phone number.
    /// This example will format string to the format of (###) ###-#### as characters are entered.
    /// </summary>
    [Serializable]
    public class TMP_PhoneNumberValidator : TMP_InputValidator
    {
        // Custom text input validation function
        public override char Validate(ref string text, ref int pos, char ch)
        {
            Debug.Log("Trying to validate...");

            if (ch < '0' || ch > '9') return (char)0;

            // The loop walks up to the current length and only the case equal to length appends;
            // pos ends at the value set by the last case reached. E.g. "(12" with digit 3 reaches
            // case 3 and gives "(123) " with pos 6.
            int length = text.Length;

            // Handle pos adjustment when entering in text in-between characters.
            for (int i = 0; i < length + 1; i++)
            {
                // Handle area code formatting
                switch (i)
                {
                    case 0:
                        if (i == length)
                        {
                            // The first digit opens the area code: "5" gives "(5" with pos 2.
                            text = "(" + ch;
                        }
                        pos = 2;
                        continue;
                    case 1:
                        if (i == length)
                        {
                            text = text + ch;
                        }
                        pos = 2;
                        continue;
                    case 2:
                        if (i == length)
                        {
                            text = text + ch;
                        }
                        pos = 3;
                        continue;
                    case 3:
                        if (i == length)
                        {
                            text = text + ch + ") ";
                        }
                        pos = 6;
                        continue;
                    // Handle 3rd - 4th digit insertion
                    case 4:
                        if (i == length)
                        {
                            // Text of length 4 has no ") " after the area code, so it is added
                            // before the digit.
                            text = text + ") " + ch;
                        }
                        pos = 7;
                        continue;
                    case 5:
                        if (i == length)
                        {
                            text = text + " " + ch;
                        }
                        pos = 7;
                        continue;
                    case 6:
                        if (i == length)
                        {
                            text = text + ch;
                        }
                        pos = 7;
                        continue;
                    // Handle 4th - 5th digit insertion
                    case 7:
                        if (i == length)
                        {
                            text = text + ch;
                        }
                        pos = 8;
                        continue;
                    case 8:
                        if (i == length)
                        {
                            // The third digit after the area code also gets the dash: "(123) 45"
                            // plus 6 gives "(123) 456-" with pos 10.
                            text = text + ch + "-";
                        }
                        pos = 10;
                        continue;
                    case 9:
                        if (i == length)
                        {
                            // Length 9 ends without the dash, so it is added before the digit.
                            text = text + "-" + ch;
                        }
                        pos = 11;
                        continue;
                    case 10:
                        if (i == length)
                        {
                            text = text + ch;
                        }
                        pos = 11;
                        continue;
                    case 11:
                        if (i == length)
                        {
                            text = text + ch;
                        }
                        pos = 12;
                        continue;
                    case 12:
                        if (i == length)
                        {
                            text = text + ch;
                        }
                        pos = 13;
                        continue;
                    case 13:
                        if (i == length)
                        {
                            // The last digit completes "(123) 456-7890", 14 characters; at length
                            // 14 no case appends, so text is left unchanged and pos ends at 14.
                            text = text + ch;
                        }
                        pos = 14;
                        continue;
                }
            }

            return ch;
        }
    }
}
