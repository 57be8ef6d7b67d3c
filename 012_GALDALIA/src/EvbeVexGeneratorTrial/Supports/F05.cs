/*
 * F05 is an empty class whose constructor does nothing.
 */
namespace GALDALIA.EvbeVexGeneratorTrial.Supports
{
    class F05
    {
        
        public F05()
        {
            
        }


    }
}
