// Stand-in for the types that the kept Google Play services fragments name
// (Com.Google.Android.Gms...): no phone here, so they are only named.
namespace Com.Google.Android.Gms.Common.Api
{
	public class Status
	{
	}

	public class GoogleApiClient
	{
	}

	public interface PendingResult<R>
	{
	}
}

namespace Com.Google.Android.Gms.Games.Stats
{
	public interface PlayerStats
	{
	}

	public class Stats_LoadPlayerStatsResultObject
	{
	}
}

// Named by the scripts' using lines only.
namespace Prime31
{
}

namespace DigitalRubyShared
{
}

namespace Facebook
{
}

namespace Stores
{
}
