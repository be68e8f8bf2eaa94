/*
 * Compares dotted version strings by their first three numeric sections. Both methods split on
 * dots and parse each piece as an int. They return false on empty input, on fewer than three
 * sections, or on any exception, so null, non-numeric or overflowing parts never throw to the
 * caller.
 */
using System;
using Newtonsoft.Json;
using System.Linq;


namespace UPSClient_PCL.Util
{
    public static class VersionUtils
    {
        /// <summary>
        /// Sections past the third are parsed but never compared.
        /// </summary>
        const int VERSION_SECTIONS_NUMBER = 3;
        public static bool IsVersionNewer(string versionToCompare, string currentVersion)
        {
            try
            {
                if (versionToCompare.Equals(String.Empty) || currentVersion.Equals(String.Empty))
                {
                    return false;
                }
                int[] versionsSectionsArr = versionToCompare.Split('.').Select(x => Int32.Parse(x)).ToArray();
                int[] currentVersionSectionsArr = currentVersion.Split('.').Select(x => Int32.Parse(x)).ToArray();
                if (versionsSectionsArr.Length < VERSION_SECTIONS_NUMBER || currentVersionSectionsArr.Length < VERSION_SECTIONS_NUMBER)
                {
                    return false;
                }
                // The first differing section decides: 1.10.0 against 1.9.5 stops at 10 > 9 and
                // returns true, while equal versions fall through to false.
                for (int i = 0; i < VERSION_SECTIONS_NUMBER; i++)
                {
                    if (versionsSectionsArr[i] > currentVersionSectionsArr[i])
                    {
                        return true;
                    }
                    if (versionsSectionsArr[i] < currentVersionSectionsArr[i])
                    {
                        return false;
                    }
                }

                return false;
            }
            catch (Exception)
            {
                // Catches the NullReferenceException from a null argument and the FormatException
                // or OverflowException from Int32.Parse.
                return false;
            }
        }

        public static bool AreVersionsEqual(string firstVersion, string secondVersion)
        {
            try
            {
                if (firstVersion.Equals(String.Empty) || secondVersion.Equals(String.Empty))
                {
                    return false;
                }

                int[] firstVersionArr = firstVersion.Split('.').Select(x => Int32.Parse(x)).ToArray();
                int[] secondVersionArr = secondVersion.Split('.').Select(x => Int32.Parse(x)).ToArray();
                if (firstVersionArr.Length < VERSION_SECTIONS_NUMBER || secondVersionArr.Length < VERSION_SECTIONS_NUMBER)
                {
                    return false;
                }

                bool res = true;
                for (int i = 0; i < VERSION_SECTIONS_NUMBER; i++)
                    res &= firstVersionArr[i] == secondVersionArr[i];

                return res;

            }
            catch (Exception)
            {
                return false;
            }
        }

    }
}
