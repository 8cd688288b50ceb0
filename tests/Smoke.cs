using Xunit;
public class Smoke { [Fact] public void Runs () { Host.Run("load Menu"); } }
