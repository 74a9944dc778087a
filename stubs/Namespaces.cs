// Stand-in for the outside libraries whose namespaces the game imports but of which it uses nothing:
// each namespace must exist for the `using` lines to compile.
namespace SOLVEZO { }
namespace soltalix.protocol.fish { }
namespace CustomDaltetecProtocol { }
namespace kcp { }
namespace XX { }
namespace CC { }
namespace Protocol { }
namespace Friends { }
namespace Mail { }
namespace GameMassageType { }
namespace XPWEBAPILib { }
namespace UICSharp.Lib.Core { }
namespace OnePF { }
namespace AVProWindowsMedia { }
