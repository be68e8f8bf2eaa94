/*
 * Joins URL fragments with single slashes, skipping blank fragments and trimming the spaces and
 * slashes around each one.
 */
using System.Linq;

namespace UPSClient_PCL.src.Util
{
    public static class UrlUtils
    {
        public static string JoinUrl(params string[] parts)
        {
            if (parts == null || parts.Length == 0)
            {
                return string.Empty;
            }

            var validParts = parts
                .Where(p => !string.IsNullOrWhiteSpace(p))
                .Select(ClearUrlPart);

            return string.Join("/", validParts);
        }

        internal static string ClearUrlPart(string part, int index)
        {
            part = part.Trim();

            if (index == 0)
            {
                return part.TrimEnd('/');
            }

            return part.Trim('/');

        }
    }
}
