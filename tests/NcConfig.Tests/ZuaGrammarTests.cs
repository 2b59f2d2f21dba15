using System.IO;
using NcConfig.ConfigHelper;
using Xunit;

namespace NcConfig.Tests
{
    public class ZuaGrammarTests
    {
        [Fact]
        public void CheckReportsTheLineOfASyntaxError()
        {
            var file = Path.GetTempFileName();
            try
            {
                // This text uses integer division, shifts, bitwise or, varargs and a long comment;
                // all of it must pass.
                File.WriteAllText(file, "local t = { a = 1, [2] = 'x' }\nfunction M.f(a, ...) if a >= 1 then return a .. #t else return -a ^ 2 // 3 end end\nG.x = t.a << 2 | 1 --[[ note ]]\n");
                Assert.True(CheckLuaFileGrammar.Check(file, out var message), message);

                File.WriteAllText(file, "x = 1\nif x then\n  y = = 2\nend\n");
                Assert.False(CheckLuaFileGrammar.Check(file, out message));
                Assert.StartsWith("line 3/", message);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
