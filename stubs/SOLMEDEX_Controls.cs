// Stand-in for the SOLMEDEX_Controls control library, whose namespace LogRecorder.cs imports
// without using anything from it.
namespace SOLMEDEX_Controls { }
