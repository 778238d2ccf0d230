namespace SetupDrivers
{
    /// <summary>
    /// What the setup run does. The numeric value is shown as the "Setup Code" and handed to the
    /// engine.
    /// </summary>
    public enum SetupMode
    {
        Install_Proxim,
        Install_Zydas,
        Install_Sparklan,
        Uninstall_Proxim_DeleteSYS,
        Uninstall_Zydas_DeleteSYS,
        Uninstall_Sparklan_DeleteSYS,
        Uninstall_Proxim_NoDelete,
        Uninstall_Zydas_NoDelete,
        Uninstall_Sparklan_NoDelete,
        Both_Proxim_DeleteSYS,
        Both_Zydas_DeleteSYS,
        Both_Sparklan_DeleteSYS,
        Both_Proxim_NoDelete,
        Both_Zydas_NoDelete,
        Both_Sparklan_NoDelete,
        Other
    }

    /// <summary>
    /// The dwData of the engine's WM_COPYDATA notifications.
    /// </summary>
    public enum WMCopyDataType_Setup
    {
        UninstallDrivers_Begun,
        UninstallDrivers_Completed,
        InstallDrivers_Begun,
        InstallDrivers_Completed
    }
}
