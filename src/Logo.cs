namespace AirPlay
{
    /// <summary>
    /// The title screen's 3D logo. All behaviour comes from ModelHandler.
    /// </summary>
    class Logo : ModelHandler
    {
    }
}
