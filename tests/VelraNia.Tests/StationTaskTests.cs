using Xunit;

namespace VelraNia.Tests
{
    public partial class AddInFixture
    {
        private static readonly string[] StationTaskStations =
        {
        };
    }
}
