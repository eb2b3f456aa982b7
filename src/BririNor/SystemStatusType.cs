/*
 * Eighteen status metrics are numbered implicitly 0 to 17 in declaration order, so inserting or
 * reordering members shifts the numeric value of every later member.
 */
namespace BririNor
{
    public enum SystemStatusType
    {
        CPU_USAGE,
        CPU_TEMP,
        CPU_CLOCK,
        GPU_USAGE,
        MEM_USAGE,
        DISK_USAGE,
        NETWORK_UPLOAD,
        NETWORK_DOWNLOAD,
        DISK_READ,
        DISK_WRITE,
        DISK_TIME,
        GPU_CLOCK,
        EXTERNAL_BATTERY_POWER,
        INSTALLED_BATTERY_POWER,
        BATTERY_CHARGING_USE,
        BATTERY_CHARGING_OUTPUT,
        EXTERNAL_POWER_USE,
        PROCESSOR_PACKAGE_POWER_MEASURED
    }
}
