// Stand-in for the Koreographer plug-in (SonicBloom.Koreo): the scripts name its namespace but
// call nothing in it, so it holds one placeholder.
namespace SonicBloom.Koreo { internal class Placeholder { } }
