namespace ZENVAREL.Services
{
    /// <summary>
    /// A registered A/B test: its name and the option chosen for this installation.
    /// </summary>
    public class TestGroup
    {
        public string Name { get; set; }
        public int Value { get; set; }
    }
}
