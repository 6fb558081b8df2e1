using Xunit;

namespace JALRITIA.Tests
{
    public class Smoke
    {
        [Fact]
        public void MoveExeIsBuilt() => Assert.True(System.IO.File.Exists(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Move.exe")));
    }
}
