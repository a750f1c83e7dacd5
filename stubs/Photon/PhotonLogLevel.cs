// Stand-in for Photon PUN classic: the PUN type PhotonLogLevel, moved here from src.
/// <summary>Options for the amount of logging.</summary>
public enum PhotonLogLevel
{
    /// <summary>Logs just errors.</summary>
    ErrorsOnly,
    /// <summary>Logs some information.</summary>
    Informational,
    /// <summary>Logs everything.</summary>
    Full
}
