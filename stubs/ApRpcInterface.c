/*
 * Stand-in for ApRpcInterface.dll, the Veltafen driver service's registry calls.
 *
 * It does a registry's work in memory, for as long as the process runs: a value
 * is kept under (hkey, subkey, value name), the names compared without case as
 * Windows does, and reading a value never written gives the caller's default.
 * Strings are UTF-16, as the callers marshal them.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t char16;

struct reg_value
{
    int32_t hkey;
    char16 *subkey;
    char16 *name;
    int is_sz;
    uint32_t dw;
    char16 *sz;
    size_t sz_len;              /* chars, without the terminating NUL */
    struct reg_value *next;
};

static struct reg_value *reg_values = NULL;

static size_t str16_len(const char16 *s)
{
    size_t n = 0;
    while (s[n] != 0)
    {
        n++;
    }
    return n;
}

static char16 *str16_copy(const char16 *s, size_t n)
{
    char16 *copy = malloc((n + 1) * sizeof(char16));
    memcpy(copy, s, n * sizeof(char16));
    copy[n] = 0;
    return copy;
}

static char16 fold_case(char16 c)
{
    return (c >= 'a' && c <= 'z') ? (char16)(c - 'a' + 'A') : c;
}

static int str16_equal_nocase(const char16 *a, const char16 *b)
{
    while (*a != 0 && fold_case(*a) == fold_case(*b))
    {
        a++;
        b++;
    }
    return fold_case(*a) == fold_case(*b);
}

/* the value kept under (hkey, subkey, valuename); a new empty one when create is set */
static struct reg_value *find_value(int32_t hkey, const char16 *subkey, const char16 *valuename, int create)
{
    struct reg_value *value;
    for (value = reg_values; value != NULL; value = value->next)
    {
        if (value->hkey == hkey && str16_equal_nocase(value->subkey, subkey) && str16_equal_nocase(value->name, valuename))
        {
            return value;
        }
    }
    if (!create)
    {
        return NULL;
    }
    value = calloc(1, sizeof(struct reg_value));
    value->hkey = hkey;
    value->subkey = str16_copy(subkey, str16_len(subkey));
    value->name = str16_copy(valuename, str16_len(valuename));
    value->next = reg_values;
    reg_values = value;
    return value;
}

void rpc_read_reg_dw(int32_t hkey, const char16 *subkey, const char16 *valuename,
                     uint64_t buffsize, uint32_t *value, uint32_t def_val)
{
    struct reg_value *stored = find_value(hkey, subkey, valuename, 0);
    (void)buffsize;
    *value = (stored != NULL && !stored->is_sz) ? stored->dw : def_val;
}

void rpc_write_reg_dw(int32_t hkey, const char16 *subkey, const char16 *valuename,
                      uint64_t buffsize, uint32_t value)
{
    struct reg_value *stored = find_value(hkey, subkey, valuename, 1);
    (void)buffsize;
    free(stored->sz);
    stored->sz = NULL;
    stored->is_sz = 0;
    stored->dw = value;
}

/* writes at most buffsize chars into valsz, NUL-terminated where there is room; *len in bytes */
void rpc_read_reg_sz(int32_t hkey, const char16 *subkey, const char16 *valuename, uint64_t buffsize,
                     char16 *valsz, uint64_t *len, const char16 *def_valsz, uint64_t def_len)
{
    struct reg_value *stored = find_value(hkey, subkey, valuename, 0);
    const char16 *source = def_valsz;
    uint64_t n = def_len;
    if (stored != NULL && stored->is_sz)
    {
        source = stored->sz;
        n = stored->sz_len;
    }
    if (n > buffsize)
    {
        n = buffsize;
    }
    memcpy(valsz, source, n * sizeof(char16));
    if (n < buffsize)
    {
        valsz[n] = 0;
    }
    *len = n * sizeof(char16);
}

/* len is in bytes */
void rpc_write_reg_sz(int32_t hkey, const char16 *subkey, const char16 *valuename,
                      uint64_t buffsize, const char16 *valsz, uint64_t len)
{
    struct reg_value *stored = find_value(hkey, subkey, valuename, 1);
    (void)buffsize;
    free(stored->sz);
    stored->is_sz = 1;
    stored->sz_len = len / sizeof(char16);
    stored->sz = str16_copy(valsz, stored->sz_len);
}
