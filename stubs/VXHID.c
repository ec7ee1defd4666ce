/*
 * Stand-in for VXHID.DLL, the Veltafen driver's interface to the 9xx pointing
 * stick: a plain device that gives its driver version and caps and accepts the
 * set commands. CallVxHid answers as DeviceIoControl does: nonzero when done.
 */
#include <stdint.h>
#include <string.h>

#define FILE_DEVICE_MOUFILTER 0xD826u
#define IOCTL_BASE_NUM 0x900u
#define VX_IOCTL(n) ((FILE_DEVICE_MOUFILTER << 16) | ((IOCTL_BASE_NUM + (n)) << 2))

#define IOCTL_GET_DRIVER_VERSION        VX_IOCTL(35)
#define IOCTL_MOUSE_SELECT_DEVICE       VX_IOCTL(110)
#define IOCTL_MOUSE_SET_SP_HW_TAPPING   VX_IOCTL(112)
#define IOCTL_MOUSE_SET_SP_TAP_SETTINGS VX_IOCTL(113)
#define IOCTL_MOUSE_SET_SPEED           VX_IOCTL(407)
#define IOCTL_MOUSE_SET_SP_BTNFUNC_EX   VX_IOCTL(409)
#define IOCTL_MOUSE_GET_DEVCAPS         VX_IOCTL(428)

/* the firmware version's bytes in the 92-byte caps struct, as in VXDIF.DLL */
#define DEVCAPS_FW_MAJOR_INDEX 29
#define DEVCAPS_FW_MINOR_INDEX 30

#define FW_VERSION_MAJOR 1
#define FW_VERSION_MINOR 7

static const char driver_version[] = "8.2206.1717.912";

int CallVxHid(uint32_t iocode, const uint8_t *in_buf, uint32_t in_len, uint8_t *out_buf, uint32_t out_len)
{
    (void)in_buf;
    (void)in_len;
    switch (iocode)
    {
    case IOCTL_GET_DRIVER_VERSION:
        if (out_len < sizeof(driver_version))
        {
            return 0;
        }
        memcpy(out_buf, driver_version, sizeof(driver_version));
        return 1;

    case IOCTL_MOUSE_GET_DEVCAPS:
        if (out_len <= DEVCAPS_FW_MINOR_INDEX)
        {
            return 0;
        }
        out_buf[DEVCAPS_FW_MAJOR_INDEX] = FW_VERSION_MAJOR;
        out_buf[DEVCAPS_FW_MINOR_INDEX] = FW_VERSION_MINOR;
        return 1;

    case IOCTL_MOUSE_SELECT_DEVICE:
    case IOCTL_MOUSE_SET_SP_HW_TAPPING:
    case IOCTL_MOUSE_SET_SP_TAP_SETTINGS:
    case IOCTL_MOUSE_SET_SPEED:
    case IOCTL_MOUSE_SET_SP_BTNFUNC_EX:
        return 1;

    default:
        return 0;
    }
}
