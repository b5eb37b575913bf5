// Stand-in declarations for the Play Games plugin's Android API types that the fragments in src/Com
// name and nothing calls.
namespace Com.Google.Android.Gms.Common.Api
{
	public class Status
	{
	}

	public interface PendingResult<R>
	{
	}

	public class GoogleApiClient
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
