using LegalNetLib.Core;

namespace NetSignWordAddin.Public
{
    internal static class LegalExtensions
    {
        /// <summary>
        /// Events.GetFixedPathForLocalComputer, called on the stored path.
        /// </summary>
        public static string GetFixedPathForLocalComputer(this string docPath)
        {
            return Events.GetFixedPathForLocalComputer(docPath);
        }
    }
}
