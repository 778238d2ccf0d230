// Stand-ins for libraries that the sources name only in using lines (no type of them is used):
// each namespace is declared empty so that those lines compile.
namespace BRAVATIX_ComponentBinding { }
namespace DataCommonBRAVATIX { }
namespace GPS { }
namespace IfxEagleCOMLib { }
namespace IfxSleuthCOMLib { }
namespace ManagedCPP { }
namespace NorteRen { }
namespace OleDbBRAVATIX { }
