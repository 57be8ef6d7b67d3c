// Namespaces that the engine's files name in using directives only; they hold no types.
namespace GALDALIA.NetWinBarcodeGeneratorTrial.Enums { }
namespace GALDALIA.NetWinBarcodeGeneratorTrial.Common { }
namespace GALDALIA.NetWinBarcodeGeneratorTrial.User { }
namespace GALDALIA.NetWinBarcodeGeneratorTrial.User.Interfaces { }
namespace GALDALIA.NetWinBarcodeGeneratorTrial.Native.Interfaces { }
