/*
 * Connection states, plus float timeout constants in which the default (30) is six times the retry
 * and connect timeouts (5 each).
 */
namespace RealtimeNamespace {
	public enum ConnectionState {
		Disconnect,
		Connecting,
		Connected
	}
	public static class Config {
		public const float DefaultTimeout = 30;
		public const float RetryTimeout = 5;
		public const float ConnectTimeout = 5;
	}
}
