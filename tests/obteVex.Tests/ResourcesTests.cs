using Xunit;

namespace obteVex.Tests
{
    public class ResourcesTests
    {
        // 安装时写出为 7za.exe 并运行,必须是 Windows 程序
        [Fact]
        public void SevenZipResourceIsAWindowsProgram()
        {
            byte[] b = Properties.Resources._7za;
            Assert.True(b.Length > 2);
            // Windows executables start with the bytes M and Z.
            Assert.Equal((byte)'M', b[0]);
            Assert.Equal((byte)'Z', b[1]);
        }
    }
}
