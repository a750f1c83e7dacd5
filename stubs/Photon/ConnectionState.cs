// Stand-in for Photon PUN classic: the PUN type ConnectionState, moved here from src.
/// <summary>Available states for a player connection to Photon.</summary>
public enum ConnectionState
{
    /// <summary>Not connected. Not doing anything.</summary>
    Disconnected,
    /// <summary>Trying to connect to Photon.</summary>
    Connecting,
    /// <summary>Connected to a Photon Server.</summary>
    Connected,
    /// <summary>Trying to disconnect. This should lead to Disconnected state (which is 0).</summary>
    Disconnecting,
    /// <summary>
    /// InitializingApplication is last, with value 4. Disconnected stays 0, the default.
    /// </summary>
    InitializingApplication
}
