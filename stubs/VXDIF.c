/*
 * Stand-in for VXDIF.DLL, the Veltafen driver's interface to the 8xx touchpad:
 * a plain device with one fixed firmware version.
 */
#include <stdint.h>

/* the firmware version's bytes in the 92-byte caps struct */
#define DEVCAPS_FW_MAJOR_INDEX 29
#define DEVCAPS_FW_MINOR_INDEX 30

#define FW_VERSION_MAJOR 3
#define FW_VERSION_MINOR 12

uint64_t IOCTL_GetDevCaps(uint8_t *devcaps)
{
    devcaps[DEVCAPS_FW_MAJOR_INDEX] = FW_VERSION_MAJOR;
    devcaps[DEVCAPS_FW_MINOR_INDEX] = FW_VERSION_MINOR;
    return 0;
}
