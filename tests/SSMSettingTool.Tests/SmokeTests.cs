using Xunit;
public class SmokeTests { [Fact] public void Works() { Assert.Equal("3", System.Configuration.ConfigurationSettings.AppSettings["RetryMax"]); } }
