using Xunit;
public class Smoke { [Fact] public void T() { Assert.True(true); } }
