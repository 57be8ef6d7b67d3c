/*
 * Declares an empty internal class D03 with no fields and an empty constructor.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Supports
{
internal class D03
{
internal D03()
{
}
}
}
