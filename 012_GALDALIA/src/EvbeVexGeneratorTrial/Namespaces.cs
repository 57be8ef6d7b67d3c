// The web tree's engine (Native, Supports, Resources) is the WinForms library's engine and stays out of this
// build; the web files still name these namespaces in `using` lines.
namespace GALDALIA.EvbeVexGeneratorTrial.Native { }
namespace GALDALIA.EvbeVexGeneratorTrial.Supports { }
namespace GALDALIA.EvbeVexGeneratorTrial.Resources { }
