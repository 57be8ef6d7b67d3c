/*
 * Empty class that has only a parameterless constructor.
 */
namespace EvbeVexGeneratorTrial.Supports
{
    class SupportHelper
    {
        public SupportHelper()
        {
        }
    }
}
