/*
 * STAND-IN of the zero-client device-service library (EstService.dll) whose est_* functions
 * ServiceClientAPI.cs imports. Built as libEstService.so; VelraNia.dll.config maps
 * "EstService.dll" to it. It plays the service and the simulated stations it talks to: it keeps
 * in memory the hosts and stations of the data file (VELRANIA_STATIONS, else stations.txt beside
 * this library; format in stubs/stations.txt), answers the queries, and carries out requests a
 * moment later on its own thread, signalling the client's events: announcement after a search,
 * "config succeeded" or "config failed" (with an error code) after a request.
 * Events are made and signalled through the kernel32 stand-in (libvnkernel32.so), so the
 * add-in's WaitForMultipleObjects sees them. The structs below match ServiceClientAPI's.
 */
#define _GNU_SOURCE
#include <ctype.h>
#include <dlfcn.h>
#include <errno.h>
#include <limits.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

/* libvnkernel32.so */
void *CreateEvent(void *attributes, int manual_reset, int initial_state, const char *name);
int SetEvent(void *handle);
int CloseHandle(void *handle);

/* Return values: >= 0 success; EST_API_FAIL = the out error code indexes EST_ERROR_CODE_LIST_STR. */
#define EST_OK        1
#define EST_API_FAIL  (-3)

/* Error codes (ServiceClientAPI.EST_ERROR_CODE_LIST_STR indexes). The add-in's failure handler
 * (StartBackgroundTask_DeleteProgressBar) tells apart 2, 6, 7, 8, 9 and 11. */
enum
{
    EST_ERR_NONE = 0,
    EST_ERR_FAILED = 1,              /* request refused (e.g. removing a host not in the list) */
    EST_ERR_TIMEOUT = 2,             /* no answer: unknown station, no response, other segment */
    EST_ERR_NOT_INITIALIZED = 3,     /* est_init not called */
    EST_ERR_INVALID_PARAMETER = 4,
    EST_ERR_DEVICE_NOT_FOUND = 5,
    EST_ERR_SERVICE_BUSY = 6,        /* a request for this station is still running */
    EST_ERR_NETWORK_BUSY = 7,        /* the station's IP address conflicts */
    EST_ERR_REMOTE_HOST_BUSY = 8,    /* owned by another host (or in use there) */
    EST_ERR_LOCAL_HOST_BUSY = 9,     /* in use on this host */
    EST_ERR_INVALID_FW_FILE = 10,    /* firmware file missing, or no version in its name */
    EST_ERR_FW_UPDATING = 11,        /* the station is updating its firmware */
    EST_ERR_HOTKEY_IN_USE = 12       /* another host has that hotkey */
};

/* Station states (ServiceClientAPI.EST_STATE_ENUM_STR indexes). server_status and device_status
 * share this numbering. Read off the add-in: device_status 1/2 = connected (001
 * MyCustomWinformControl.2.cs ShowServerInfo), 2 = held by a session, tasks refused (002
 * MyCustomWinformControl.5.cs IsConnectedRemote); device status 0 = no client on it (002
 * MyCustomWinformControl.6.cs CanBeExecuted: 8/9 with 0 may be unassigned, else "occupied");
 * server_status 4/5 = not assigned (CanBeExecuted refuses Unassign), 6/7 = assigned to this host
 * (001 MyCustomWinformControl.4.cs UpdateDeviceScanList / UpdateDeviceAssignmentList), 8/9 =
 * assigned to another host (Dlg_BackupStation lists 8), 10/12 = network trouble, refused by
 * CanBeExecuted; VelraNiaTopLevel.OWNER / STATUS use the same numbers. */
enum
{
    EST_STATE_NONE = 0,              /* device: no client connection */
    EST_STATE_CONNECTED = 1,         /* device: connected to its host */
    EST_STATE_IN_USE = 2,            /* device: a session holds it (ODR10DLL.STATUS.WAIT_REMOTE) */
    EST_STATE_CONNECTING = 3,        /* device: connecting to its host */
    EST_STATE_FREE = 4,
    EST_STATE_FREE_LOCKED = 5,
    EST_STATE_LOCAL = 6,
    EST_STATE_LOCAL_LOCKED = 7,
    EST_STATE_REMOTE = 8,
    EST_STATE_REMOTE_LOCKED = 9,
    EST_STATE_IP_CONFLICT = 10,
    EST_STATE_RESTARTING = 11,
    EST_STATE_NO_RESPONSE = 12
};

/* ServiceClientAPI.EST_CONNECTION_STATUS */
enum
{
    EST_CONNECTION_DISCONNECTED = 0,
    EST_CONNECTION_CONNECTED = 1,
    EST_CONNECTION_BROADCAST_ONLY = 2   /* on another segment: reached by broadcast only */
};

/* ServiceClientAPI.ESTSETTING_CMD (bit flags) */
#define EST_SETTING_ADAPTER_NAME      0x0001u
#define EST_SETTING_ADAPTER_SERVER    0x0002u
#define EST_SETTING_ADAPTER_PWD       0x0004u
#define EST_SETTING_ADAPTER_LOCATION  0x0008u
#define EST_SETTING_FW_NAME           0x0010u
#define EST_SETTING_RESET             0x0020u
#define EST_SETTING_IDENTIFY          0x0040u
#define EST_SETTING_STOP_IDENTIFY     0x0080u
#define EST_SETTING_ALL               0x00FFu

/* Field layouts of ServiceClientAPI's structs (sequential, byte arrays inline). */
struct set_server
{
    uint32_t setting_cmd;
    uint32_t ip;
    uint32_t subnet;
    uint32_t dhcp;
    uint8_t name[64];             /* ASCII for MAC prefix 00-1F-D8, else UTF-16LE */
    uint8_t location_ptr[40];     /* same rule */
    const uint16_t *fw_name;      /* UTF-16 path, NUL-terminated */
    const char *password_ptr;     /* ANSI, NUL-terminated */
};

struct server_info
{
    uint64_t mac;
    uint32_t ip;
    uint32_t subnet;
    uint32_t use_dhcp;
    uint32_t same_segment;
    uint32_t device_port_number;
    uint32_t server_status;
    uint32_t device_status;
    uint32_t board_type;
    uint32_t fw_version;          /* byte 0 major, byte 1 minor */
    uint32_t in_updating_fw;
    uint32_t name_use_unicode;    /* 1: ch_server_name is UTF-16LE, 0: ASCII */
    uint32_t location_use_unicode;
    uint8_t ch_server_name[64];
    uint8_t location[40];
    uint8_t password[16];
    uint8_t model_name[32];
    uint8_t owner_name[64];
};

struct host_name
{
    uint8_t ch_host_name[64];
};

struct station_mac
{
    uint8_t ch_MAC_str_name[32];
};

_Static_assert(sizeof(struct set_server) == 136, "SetServer layout");
_Static_assert(sizeof(struct server_info) == 272, "ServerInfo layout");

#define MAX_HOSTS            64
#define MAX_BACKUP_STATIONS  256
#define ANNOUNCE_DELAY_MS    300
#define REPLY_DELAY_MS       200
#define CONFIG_DELAY_MS      500
#define RESET_DELAY_MS       1500
#define FW_UPDATE_DELAY_MS   3000
#define TIMEOUT_DELAY_MS     2000

struct station
{
    uint64_t mac;
    uint32_t ip, subnet, dhcp;
    char name[160], location[128], password[64], model[64], owner[64];   /* UTF-8 */
    uint32_t board_type, fw_major, fw_minor;
    uint32_t server_status, device_status, port, same_segment, updating_fw;
    uint8_t display_value;
    int in_backup_list;           /* data file only */
    int identifying;
    int busy;                     /* a request is running */
};

struct host
{
    char name[64];
    uint8_t hotkey;
};

enum job_kind
{
    JOB_ANNOUNCE, JOB_FAIL, JOB_CONFIG, JOB_OWNER, JOB_HOTKEY, JOB_BACKUP_HOST,
    JOB_BACKUP_STATIONS, JOB_DISPLAY_GET, JOB_DISPLAY_SET
};

struct job
{
    struct timespec due;
    enum job_kind kind;
    int error;                    /* JOB_FAIL */
    uint64_t mac;
    uint32_t cmd, ip, subnet, dhcp;
    char text[160];               /* name / owner / host name */
    char location[128];
    char password[64];
    uint32_t fw_major, fw_minor;
    int value;                    /* hotkey, display value, add (1) / remove (0), status to restore */
    char (*list)[32];
    int count;
    struct job *next;
};

static pthread_mutex_t g_lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t g_wake;
static pthread_t g_worker;
static int g_running;
static struct job *g_jobs;        /* sorted by due time */

static int g_initialized;
static void *g_announcement, *g_succeeded, *g_failed;
static int g_failed_code;

static int g_loaded;
static char g_this_host[64];
static struct station *g_stations;
static int g_station_count;
static struct host g_hosts[MAX_HOSTS];
static int g_host_count;
static char g_backup_hosts[MAX_HOSTS][64];
static int g_backup_host_count;
static char g_backup_stations[MAX_BACKUP_STATIONS][32];
static int g_backup_station_count;
static int g_display_reply_valid;
static uint8_t g_display_reply;

/* ---------------------------------------------------------------- text helpers */

static char *trim(char *s)
{
    char *end;
    while (*s == ' ' || *s == '\t')
        s++;
    end = s + strlen(s);
    while (end > s && (end[-1] == ' ' || end[-1] == '\t' || end[-1] == '\r' || end[-1] == '\n'))
        *--end = '\0';
    return s;
}

static void copy_text(char *dst, size_t size, const char *src)
{
    snprintf(dst, size, "%s", src);
}

static int is_ascii(const char *s)
{
    for (; *s; s++)
        if ((unsigned char)*s >= 0x80)
            return 0;
    return 1;
}

/* UTF-8 to UTF-16LE bytes, at most max_units code units (pairs are not split). */
static void utf8_to_utf16(const char *s, uint8_t *out, int max_units)
{
    const unsigned char *p = (const unsigned char *)s;
    int n = 0;
    while (*p) {
        uint32_t c;
        int extra = *p >= 0xF0 ? 3 : *p >= 0xE0 ? 2 : *p >= 0xC0 ? 1 : 0;
        c = extra == 3 ? *p & 0x07 : extra == 2 ? *p & 0x0F : extra == 1 ? *p & 0x1F : *p;
        p++;
        while (extra-- > 0 && (*p & 0xC0) == 0x80)
            c = c << 6 | (*p++ & 0x3F);
        if (c >= 0x10000) {
            if (n + 2 > max_units)
                break;
            c -= 0x10000;
            out[2 * n] = (uint8_t)((0xD800 | c >> 10) & 0xFF);
            out[2 * n + 1] = (uint8_t)((0xD800 | c >> 10) >> 8);
            n++;
            c = 0xDC00 | (c & 0x3FF);
        }
        if (n + 1 > max_units)
            break;
        out[2 * n] = (uint8_t)(c & 0xFF);
        out[2 * n + 1] = (uint8_t)(c >> 8);
        n++;
    }
}

static void put_utf8(char **o, char *end, uint32_t c)
{
    char buf[4];
    int n = c < 0x80 ? 1 : c < 0x800 ? 2 : c < 0x10000 ? 3 : 4;
    if (*o + n >= end)
        return;
    if (n == 1)
        buf[0] = (char)c;
    else if (n == 2) {
        buf[0] = (char)(0xC0 | c >> 6);
        buf[1] = (char)(0x80 | (c & 0x3F));
    }
    else if (n == 3) {
        buf[0] = (char)(0xE0 | c >> 12);
        buf[1] = (char)(0x80 | (c >> 6 & 0x3F));
        buf[2] = (char)(0x80 | (c & 0x3F));
    }
    else {
        buf[0] = (char)(0xF0 | c >> 18);
        buf[1] = (char)(0x80 | (c >> 12 & 0x3F));
        buf[2] = (char)(0x80 | (c >> 6 & 0x3F));
        buf[3] = (char)(0x80 | (c & 0x3F));
    }
    memcpy(*o, buf, (size_t)n);
    *o += n;
}

/* UTF-16LE bytes (up to a NUL unit or max_units) to UTF-8. */
static void utf16_to_utf8(const uint8_t *in, int max_units, char *out, size_t size)
{
    char *o = out, *end = out + size;
    for (int i = 0; i < max_units; i++) {
        uint32_t c = in[2 * i] | in[2 * i + 1] << 8;
        if (c == 0)
            break;
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < max_units) {
            uint32_t low = in[2 * i + 2] | in[2 * i + 3] << 8;
            if (low >= 0xDC00 && low < 0xE000) {
                c = 0x10000 + ((c - 0xD800) << 10) + (low - 0xDC00);
                i++;
            }
        }
        put_utf8(&o, end, c);
    }
    *o = '\0';
}

/* ASCII bytes up to a NUL or max bytes. */
static void ascii_to_text(const uint8_t *in, int max, char *out, size_t size)
{
    size_t n = 0;
    while ((int)n < max && in[n] != 0 && n + 1 < size) {
        out[n] = (char)in[n];
        n++;
    }
    out[n] = '\0';
}

/* A name or location for ServerInfo: ASCII (flag 0), or UTF-16LE (flag 1) when it has other
 * characters. */
static uint32_t put_name(const char *text, uint8_t *out, int bytes)
{
    memset(out, 0, (size_t)bytes);
    if (is_ascii(text)) {
        size_t n = strlen(text);
        memcpy(out, text, n < (size_t)bytes ? n : (size_t)bytes);
        return 0;
    }
    utf8_to_utf16(text, out, bytes / 2);
    return 1;
}

/* What the add-in sends (002 MyCustomWinformControl.3.cs SetServerName): ASCII for stations
 * whose MAC starts 00-1F-D8, UTF-16LE for the others. */
static void get_name(uint64_t mac, const uint8_t *in, int bytes, char *out, size_t size)
{
    if (((mac >> 24) & 0xFFFFFF) == 0x001FD8)
        ascii_to_text(in, bytes, out, size);
    else
        utf16_to_utf8(in, bytes / 2, out, size);
}

/* The add-in's uint form of an IPv4 address (CommFun.IPAddress2Uint): the first part in the
 * highest byte, a.b.c.d -> a << 24 | b << 16 | c << 8 | d, so addresses compare in dotted order. */
static int parse_ip(const char *text, uint32_t *ip)
{
    unsigned a, b, c, d;
    char rest;
    if (sscanf(text, "%u.%u.%u.%u%c", &a, &b, &c, &d, &rest) != 4 || a > 255 || b > 255 || c > 255 || d > 255)
        return 0;
    *ip = (uint32_t)a << 24 | b << 16 | c << 8 | d;
    return 1;
}

/* MAC text as in the add-in's tables: XX:XX:XX:XX:XX:XX, first byte = most significant. */
static void mac_text(uint64_t mac, char *out, size_t size)
{
    snprintf(out, size, "%02X:%02X:%02X:%02X:%02X:%02X", (unsigned)(mac >> 40 & 0xFF),
             (unsigned)(mac >> 32 & 0xFF), (unsigned)(mac >> 24 & 0xFF), (unsigned)(mac >> 16 & 0xFF),
             (unsigned)(mac >> 8 & 0xFF), (unsigned)(mac & 0xFF));
}

/* Firmware version from the file name, as BinFun reads it: "<major>.<minor>" right before
 * ".bin", e.g. "ZC3869_022.003.bin" -> 22.3. */
static int fw_version_of(const char *path, uint32_t *major, uint32_t *minor)
{
    size_t n = strlen(path);
    const char *end, *minor_at, *major_at;
    unsigned long a, b;

    if (n < 4 || strcasecmp(path + n - 4, ".bin") != 0)
        return 0;
    end = path + n - 4;
    for (minor_at = end; minor_at > path && isdigit((unsigned char)minor_at[-1]); minor_at--)
        ;
    if (minor_at == end || minor_at - 1 <= path || minor_at[-1] != '.')
        return 0;
    for (major_at = minor_at - 1; major_at > path && isdigit((unsigned char)major_at[-1]); major_at--)
        ;
    if (major_at == minor_at - 1)
        return 0;
    a = strtoul(major_at, NULL, 10);
    b = strtoul(minor_at, NULL, 10);
    if (a > 255 || b > 255)
        return 0;
    *major = (uint32_t)a;
    *minor = (uint32_t)b;
    return 1;
}

/* ---------------------------------------------------------------- the data file */

static struct station *find_station(uint64_t mac)
{
    for (int i = 0; i < g_station_count; i++)
        if (g_stations[i].mac == mac)
            return &g_stations[i];
    return NULL;
}

static struct station *find_station_by_ip(uint32_t ip)
{
    for (int i = 0; i < g_station_count; i++)
        if (g_stations[i].ip == ip)
            return &g_stations[i];
    return NULL;
}

static struct host *find_host(const char *name)
{
    for (int i = 0; i < g_host_count; i++)
        if (strcasecmp(g_hosts[i].name, name) == 0)
            return &g_hosts[i];
    return NULL;
}

static int is_this_host(const char *name)
{
    return strcasecmp(name, g_this_host) == 0;
}

static const char *host_of(const char *field)
{
    return strcmp(field, ".") == 0 ? g_this_host : field;
}

static void data_file_path(char *path, size_t size)
{
    const char *env = getenv("VELRANIA_STATIONS");
    Dl_info info;
    if (env != NULL && *env != '\0') {
        copy_text(path, size, env);
        return;
    }
    if (dladdr((void *)data_file_path, &info) && info.dli_fname != NULL && strchr(info.dli_fname, '/') != NULL) {
        int dir = (int)(strrchr(info.dli_fname, '/') - info.dli_fname);
        snprintf(path, size, "%.*s/stations.txt", dir, info.dli_fname);
    }
    else
        copy_text(path, size, "stations.txt");
}

static int split(char *line, char **fields, int max)
{
    int n = 0;
    char *p = line;
    for (;;) {
        char *bar = strchr(p, '|');
        if (bar != NULL)
            *bar = '\0';
        if (n < max)
            fields[n] = trim(p);
        n++;
        if (bar == NULL)
            return n;
        p = bar + 1;
    }
}

static int parse_station(char **f, struct station *st)
{
    char *end;
    unsigned major, minor;
    char rest;

    memset(st, 0, sizeof(*st));
    if (strlen(f[1]) != 12)
        return 0;
    st->mac = strtoull(f[1], &end, 16);
    if (*end != '\0' || !parse_ip(f[2], &st->ip) || !parse_ip(f[3], &st->subnet))
        return 0;
    st->dhcp = (uint32_t)atoi(f[4]);
    copy_text(st->name, sizeof(st->name), f[5]);
    copy_text(st->location, sizeof(st->location), f[6]);
    copy_text(st->password, sizeof(st->password), f[7]);
    copy_text(st->model, sizeof(st->model), f[8]);
    st->board_type = (uint32_t)atoi(f[9]);
    if (sscanf(f[10], "%u.%u%c", &major, &minor, &rest) != 2 || major > 255 || minor > 255)
        return 0;
    st->fw_major = major;
    st->fw_minor = minor;
    st->server_status = (uint32_t)atoi(f[11]);
    st->device_status = (uint32_t)atoi(f[12]);
    if (st->server_status > EST_STATE_NO_RESPONSE || st->device_status > EST_STATE_NO_RESPONSE)
        return 0;
    st->port = (uint32_t)atoi(f[13]);
    st->same_segment = (uint32_t)atoi(f[14]);
    copy_text(st->owner, sizeof(st->owner), host_of(f[15]));
    st->updating_fw = (uint32_t)atoi(f[16]);
    st->display_value = (uint8_t)atoi(f[17]);
    st->in_backup_list = atoi(f[18]);
    /* f[19], the WMS session id, is for the PowerShell stand-in. */
    return 1;
}

/* (Re)reads the data file, as a search finds the stations: stations and hosts already known keep
 * their state, new ones are added, those no longer there are dropped. The backup lists come from
 * the first read only. Caller holds g_lock. */
static void load_network(void)
{
    char path[PATH_MAX], line[1024];
    struct station *found = NULL;
    struct host hosts[MAX_HOSTS];
    int found_count = 0, host_count = 0, line_no = 0, first = !g_loaded;
    FILE *file;

    if (g_this_host[0] == '\0' && gethostname(g_this_host, sizeof(g_this_host) - 1) != 0)
        copy_text(g_this_host, sizeof(g_this_host), "localhost");
    data_file_path(path, sizeof(path));
    file = fopen(path, "r");
    if (file == NULL) {
        fprintf(stderr, "EstService stand-in: cannot read %s: %s\n", path, strerror(errno));
        return;
    }
    while (fgets(line, sizeof(line), file) != NULL) {
        char *fields[20], *text = trim(line);
        int n;
        line_no++;
        if (*text == '\0' || *text == '#')
            continue;
        n = split(text, fields, 20);
        if (n == 4 && strcmp(fields[0], "host") == 0 && host_count < MAX_HOSTS) {
            struct host *h = &hosts[host_count++];
            copy_text(h->name, sizeof(h->name), host_of(fields[1]));
            h->hotkey = (uint8_t)atoi(fields[2]);
            if (first && atoi(fields[3]) == 1 && g_backup_host_count < MAX_HOSTS)
                copy_text(g_backup_hosts[g_backup_host_count++], 64, h->name);
        }
        else if (n == 20 && strcmp(fields[0], "station") == 0) {
            struct station st;
            struct station *grown;
            if (!parse_station(fields, &st)) {
                fprintf(stderr, "EstService stand-in: %s:%d: bad station record\n", path, line_no);
                continue;
            }
            grown = realloc(found, (size_t)(found_count + 1) * sizeof(*found));
            if (grown == NULL)
                break;
            found = grown;
            found[found_count++] = st;
            if (first && st.in_backup_list == 1 && g_backup_station_count < MAX_BACKUP_STATIONS)
                mac_text(st.mac, g_backup_stations[g_backup_station_count++], 32);
        }
        else
            fprintf(stderr, "EstService stand-in: %s:%d: unknown record\n", path, line_no);
    }
    fclose(file);

    for (int i = 0; i < found_count; i++) {
        struct station *known = find_station(found[i].mac);
        if (known != NULL)
            found[i] = *known;
    }
    free(g_stations);
    g_stations = found;
    g_station_count = found_count;

    for (int i = 0; i < host_count; i++) {
        struct host *known = find_host(hosts[i].name);
        if (known != NULL)
            hosts[i] = *known;
    }
    if (host_count < MAX_HOSTS) {
        int has_this_host = 0;
        for (int i = 0; i < host_count; i++)
            has_this_host |= is_this_host(hosts[i].name);
        if (!has_this_host) {
            struct host *known = find_host(g_this_host);
            if (known != NULL)
                hosts[host_count++] = *known;
            else {
                copy_text(hosts[host_count].name, 64, g_this_host);
                hosts[host_count++].hotkey = 0;
            }
        }
    }
    memcpy(g_hosts, hosts, sizeof(hosts));
    g_host_count = host_count;
    g_loaded = 1;
}

/* ---------------------------------------------------------------- requests and the worker */

static void queue_job(struct job *job, int delay_ms)
{
    struct job **at = &g_jobs;
    clock_gettime(CLOCK_MONOTONIC, &job->due);
    job->due.tv_sec += delay_ms / 1000;
    job->due.tv_nsec += (long)(delay_ms % 1000) * 1000000L;
    if (job->due.tv_nsec >= 1000000000L) {
        job->due.tv_sec++;
        job->due.tv_nsec -= 1000000000L;
    }
    while (*at != NULL && ((*at)->due.tv_sec < job->due.tv_sec ||
                           ((*at)->due.tv_sec == job->due.tv_sec && (*at)->due.tv_nsec <= job->due.tv_nsec)))
        at = &(*at)->next;
    job->next = *at;
    *at = job;
    pthread_cond_signal(&g_wake);
}

static struct job *new_job(enum job_kind kind, uint64_t mac)
{
    struct job *job = calloc(1, sizeof(*job));
    if (job != NULL) {
        job->kind = kind;
        job->mac = mac;
    }
    return job;
}

/* A request that fails is answered like any other, a moment later (after the service's timeout
 * when the station does not answer). */
static int fail_later(int error)
{
    struct job *job = new_job(JOB_FAIL, 0);
    if (job == NULL)
        return EST_API_FAIL;
    job->error = error;
    queue_job(job, error == EST_ERR_TIMEOUT ? TIMEOUT_DELAY_MS : REPLY_DELAY_MS);
    return EST_OK;
}

/* A failure the call itself returns; the code is also the last failure code. */
static int fail_now(int *error_code, int error)
{
    if (error_code != NULL)
        *error_code = error;
    g_failed_code = error;
    return EST_API_FAIL;
}

/* A query that cannot be answered (not a request: the last failure code stays). */
static int query_fail(int *error_code)
{
    *error_code = g_initialized ? EST_ERR_DEVICE_NOT_FOUND : EST_ERR_NOT_INITIALIZED;
    return EST_API_FAIL;
}

static void signal_result(int error)
{
    if (error != EST_ERR_NONE) {
        g_failed_code = error;
        SetEvent(g_failed);
    }
    else
        SetEvent(g_succeeded);
}

static void schedule_announcement(void)
{
    struct job *job;
    for (job = g_jobs; job != NULL; job = job->next)
        if (job->kind == JOB_ANNOUNCE)
            return;
    job = new_job(JOB_ANNOUNCE, 0);
    if (job != NULL)
        queue_job(job, ANNOUNCE_DELAY_MS);
}

static int owned_by_other(const struct station *st)
{
    return st->owner[0] != '\0' && !is_this_host(st->owner);
}

static uint32_t status_for_owner(const char *owner)
{
    return owner[0] == '\0' ? EST_STATE_FREE : is_this_host(owner) ? EST_STATE_LOCAL : EST_STATE_REMOTE;
}

/* Why a station cannot take a request now (0 = it can). unicast: the request goes to the
 * station's IP, so it does not reach a station on another segment (network settings go by
 * broadcast and do). */
static int reach_error(const struct station *st, int unicast)
{
    if (st == NULL || st->server_status == EST_STATE_NO_RESPONSE || (unicast && !st->same_segment))
        return EST_ERR_TIMEOUT;
    if (st->updating_fw)
        return EST_ERR_FW_UPDATING;
    if (st->busy)
        return EST_ERR_SERVICE_BUSY;
    return EST_ERR_NONE;
}

/* After a network change a station is on this host's segment when its network is that of a
 * station on it (itself before the change included). Caller holds g_lock. */
static uint32_t same_segment_for(const struct station *st, uint32_t ip)
{
    if (st->same_segment && ((ip ^ st->ip) & st->subnet) == 0)
        return 1;
    for (int i = 0; i < g_station_count; i++) {
        const struct station *other = &g_stations[i];
        if (other != st && other->same_segment && ((ip ^ other->ip) & other->subnet) == 0)
            return 1;
    }
    return 0;
}

static void apply_config(struct station *st, const struct job *job)
{
    if (job->cmd & EST_SETTING_ADAPTER_NAME)
        copy_text(st->name, sizeof(st->name), job->text);
    if (job->cmd & EST_SETTING_ADAPTER_SERVER) {
        st->same_segment = same_segment_for(st, job->ip);
        st->ip = job->ip;
        st->subnet = job->subnet;
        st->dhcp = job->dhcp;
        if (st->server_status == EST_STATE_IP_CONFLICT && find_station_by_ip(job->ip) == st)
            st->server_status = status_for_owner(st->owner);
    }
    if (job->cmd & EST_SETTING_ADAPTER_PWD)
        copy_text(st->password, sizeof(st->password), job->password);
    if (job->cmd & EST_SETTING_ADAPTER_LOCATION)
        copy_text(st->location, sizeof(st->location), job->location);
    if (job->cmd & EST_SETTING_FW_NAME) {
        st->fw_major = job->fw_major;
        st->fw_minor = job->fw_minor;
        st->updating_fw = 0;
    }
    if (job->cmd & EST_SETTING_RESET)
        st->server_status = (uint32_t)job->value;
    if (job->cmd & (EST_SETTING_RESET | EST_SETTING_FW_NAME)) {
        /* The station restarts: sessions end, identification stops. */
        st->device_status = EST_STATE_NONE;
        st->identifying = 0;
    }
    if (job->cmd & EST_SETTING_IDENTIFY)
        st->identifying = 1;
    if (job->cmd & EST_SETTING_STOP_IDENTIFY)
        st->identifying = 0;
}

/* Caller holds g_lock. */
static void run_job(struct job *job)
{
    struct station *st = job->mac != 0 ? find_station(job->mac) : NULL;

    if (st != NULL)
        st->busy = 0;
    switch (job->kind) {
    case JOB_ANNOUNCE:
        SetEvent(g_announcement);
        return;
    case JOB_FAIL:
        signal_result(job->error);
        return;
    case JOB_CONFIG:
        if (st == NULL)
            break;
        apply_config(st, job);
        signal_result(EST_ERR_NONE);
        return;
    case JOB_OWNER:
        if (st == NULL)
            break;
        copy_text(st->owner, sizeof(st->owner), job->text);
        st->server_status = status_for_owner(job->text);
        if (job->text[0] == '\0' || !is_this_host(job->text))
            st->device_status = EST_STATE_NONE;
        signal_result(EST_ERR_NONE);
        return;
    case JOB_HOTKEY: {
        struct host *h = find_host(g_this_host);
        if (h != NULL)
            h->hotkey = (uint8_t)job->value;
        signal_result(h != NULL ? EST_ERR_NONE : EST_ERR_FAILED);
        return;
    }
    case JOB_BACKUP_HOST: {
        int at = -1;
        for (int i = 0; i < g_backup_host_count; i++)
            if (strcasecmp(g_backup_hosts[i], job->text) == 0)
                at = i;
        if (job->value == 1 && at < 0 && g_backup_host_count < MAX_HOSTS)
            copy_text(g_backup_hosts[g_backup_host_count++], 64, job->text);
        else if (job->value == 0 && at >= 0)
            memmove(g_backup_hosts[at], g_backup_hosts[at + 1], (size_t)(--g_backup_host_count - at) * 64);
        else {
            signal_result(EST_ERR_FAILED);
            return;
        }
        signal_result(EST_ERR_NONE);
        return;
    }
    case JOB_BACKUP_STATIONS:
        memcpy(g_backup_stations, job->list, (size_t)job->count * 32);
        g_backup_station_count = job->count;
        signal_result(EST_ERR_NONE);
        return;
    case JOB_DISPLAY_GET:
        if (st == NULL)
            break;
        g_display_reply = st->display_value;
        g_display_reply_valid = 1;
        signal_result(EST_ERR_NONE);
        return;
    case JOB_DISPLAY_SET:
        if (st == NULL)
            break;
        st->display_value = (uint8_t)job->value;
        signal_result(EST_ERR_NONE);
        return;
    }
    /* The station went away while the request ran. */
    signal_result(EST_ERR_TIMEOUT);
}

/* Undoes what accepting a request marked on its station (used when the client goes away). */
static void abandon_job(struct job *job)
{
    struct station *st = job->mac != 0 ? find_station(job->mac) : NULL;
    if (st != NULL && job->kind != JOB_FAIL && job->kind != JOB_ANNOUNCE) {
        st->busy = 0;
        if (job->kind == JOB_CONFIG && (job->cmd & EST_SETTING_FW_NAME))
            st->updating_fw = 0;
        if (job->kind == JOB_CONFIG && (job->cmd & EST_SETTING_RESET))
            st->server_status = (uint32_t)job->value;
    }
    free(job->list);
    free(job);
}

static void *worker(void *unused)
{
    (void)unused;
    pthread_mutex_lock(&g_lock);
    while (g_running) {
        struct timespec now;
        if (g_jobs == NULL) {
            pthread_cond_wait(&g_wake, &g_lock);
            continue;
        }
        clock_gettime(CLOCK_MONOTONIC, &now);
        if (now.tv_sec < g_jobs->due.tv_sec || (now.tv_sec == g_jobs->due.tv_sec && now.tv_nsec < g_jobs->due.tv_nsec)) {
            pthread_cond_timedwait(&g_wake, &g_lock, &g_jobs->due);
            continue;
        }
        {
            struct job *job = g_jobs;
            g_jobs = job->next;
            run_job(job);
            free(job->list);
            free(job);
        }
    }
    pthread_mutex_unlock(&g_lock);
    return NULL;
}

/* ---------------------------------------------------------------- API: set-up and events */

int est_init(int *error_code)
{
    pthread_condattr_t attr;
    pthread_mutex_lock(&g_lock);
    if (!g_initialized) {
        if (!g_loaded)
            load_network();
        g_announcement = CreateEvent(NULL, 0, 0, NULL);
        g_succeeded = CreateEvent(NULL, 0, 0, NULL);
        g_failed = CreateEvent(NULL, 0, 0, NULL);
        pthread_condattr_init(&attr);
        pthread_condattr_setclock(&attr, CLOCK_MONOTONIC);
        pthread_cond_init(&g_wake, &attr);
        pthread_condattr_destroy(&attr);
        g_running = 1;
        if (g_announcement == NULL || g_succeeded == NULL || g_failed == NULL ||
            pthread_create(&g_worker, NULL, worker, NULL) != 0) {
            int ret = fail_now(error_code, EST_ERR_FAILED);
            g_running = 0;
            pthread_mutex_unlock(&g_lock);
            return ret;
        }
        g_initialized = 1;
    }
    *error_code = EST_ERR_NONE;
    pthread_mutex_unlock(&g_lock);
    return EST_OK;
}

/* Ends the client: the worker stops, requests not yet answered are dropped, the events close.
 * The stations keep their state for the next est_init. */
int est_destroy(void)
{
    pthread_mutex_lock(&g_lock);
    if (!g_initialized) {
        pthread_mutex_unlock(&g_lock);
        return EST_OK;
    }
    g_running = 0;
    pthread_cond_signal(&g_wake);
    pthread_mutex_unlock(&g_lock);
    pthread_join(g_worker, NULL);

    pthread_mutex_lock(&g_lock);
    while (g_jobs != NULL) {
        struct job *job = g_jobs;
        g_jobs = job->next;
        abandon_job(job);
    }
    CloseHandle(g_announcement);
    CloseHandle(g_succeeded);
    CloseHandle(g_failed);
    g_announcement = g_succeeded = g_failed = NULL;
    pthread_cond_destroy(&g_wake);
    g_initialized = 0;
    pthread_mutex_unlock(&g_lock);
    return EST_OK;
}

static int get_event(void **handle, void *event)
{
    int ok;
    pthread_mutex_lock(&g_lock);
    ok = g_initialized;
    if (ok)
        *handle = event;
    pthread_mutex_unlock(&g_lock);
    return ok ? EST_OK : EST_API_FAIL;
}

int est_get_annoucement_event(void **handle)
{
    return get_event(handle, g_announcement);
}

int est_get_set_config_return_successed_event(void **handle)
{
    return get_event(handle, g_succeeded);
}

int est_get_set_config_return_failed_event(void **handle)
{
    return get_event(handle, g_failed);
}

/* The error code of the last failure (signalled or returned). */
int est_get_set_config_return_failed_error_code(int *error_code)
{
    pthread_mutex_lock(&g_lock);
    *error_code = g_failed_code;
    pthread_mutex_unlock(&g_lock);
    return EST_OK;
}

/* Finds the stations (rereads the data file); the announcement follows a moment later. */
int est_search(int *error_code)
{
    pthread_mutex_lock(&g_lock);
    if (!g_initialized) {
        int ret = fail_now(error_code, EST_ERR_NOT_INITIALIZED);
        pthread_mutex_unlock(&g_lock);
        return ret;
    }
    load_network();
    schedule_announcement();
    *error_code = EST_ERR_NONE;
    pthread_mutex_unlock(&g_lock);
    return EST_OK;
}

/* The host's power state changed (e.g. resumed): the service searches again. */
int est_PowerEvent(void)
{
    int error_code;
    return est_search(&error_code);
}

/* ---------------------------------------------------------------- API: stations */

int est_get_server_count(uint32_t *count)
{
    pthread_mutex_lock(&g_lock);
    *count = g_initialized ? (uint32_t)g_station_count : 0;
    pthread_mutex_unlock(&g_lock);
    return g_initialized ? EST_OK : EST_API_FAIL;
}

/* index is 1-based. */
int est_get_server_address(uint32_t index, uint64_t *mac)
{
    int ret = EST_API_FAIL;
    pthread_mutex_lock(&g_lock);
    *mac = 0;
    if (g_initialized && index >= 1 && index <= (uint32_t)g_station_count) {
        *mac = g_stations[index - 1].mac;
        ret = EST_OK;
    }
    pthread_mutex_unlock(&g_lock);
    return ret;
}

int est_get_server_info(uint64_t mac, struct server_info *info, int *error_code)
{
    struct station *st;
    int ret;
    pthread_mutex_lock(&g_lock);
    memset(info, 0, sizeof(*info));
    st = g_initialized ? find_station(mac) : NULL;
    if (st == NULL)
        ret = query_fail(error_code);
    else {
        size_t n;
        info->mac = st->mac;
        info->ip = st->ip;
        info->subnet = st->subnet;
        info->use_dhcp = st->dhcp;
        info->same_segment = st->same_segment;
        info->device_port_number = st->port;
        info->server_status = st->server_status;
        info->device_status = st->device_status;
        info->board_type = st->board_type;
        info->fw_version = st->fw_major | st->fw_minor << 8;
        info->in_updating_fw = st->updating_fw;
        info->name_use_unicode = put_name(st->name, info->ch_server_name, sizeof(info->ch_server_name));
        info->location_use_unicode = put_name(st->location, info->location, sizeof(info->location));
        n = strlen(st->password);
        memcpy(info->password, st->password, n < sizeof(info->password) ? n : sizeof(info->password));
        n = strlen(st->model);
        memcpy(info->model_name, st->model, n < sizeof(info->model_name) ? n : sizeof(info->model_name));
        n = strlen(st->owner);
        memcpy(info->owner_name, st->owner, n < sizeof(info->owner_name) ? n : sizeof(info->owner_name));
        *error_code = EST_ERR_NONE;
        ret = EST_OK;
    }
    pthread_mutex_unlock(&g_lock);
    return ret;
}

int est_get_server_connection_status(uint64_t mac, int *status, int *error_code)
{
    struct station *st;
    int ret;
    pthread_mutex_lock(&g_lock);
    st = g_initialized ? find_station(mac) : NULL;
    *status = EST_CONNECTION_DISCONNECTED;
    if (st == NULL)
        ret = query_fail(error_code);
    else {
        *status = st->server_status == EST_STATE_NO_RESPONSE ? EST_CONNECTION_DISCONNECTED
                  : st->same_segment ? EST_CONNECTION_CONNECTED : EST_CONNECTION_BROADCAST_ONLY;
        *error_code = EST_ERR_NONE;
        ret = EST_OK;
    }
    pthread_mutex_unlock(&g_lock);
    return ret;
}

/* Applies the commands set in cfg->setting_cmd (several may be OR-ed); the result is signalled. */
int est_set_config(uint64_t mac, const struct set_server *cfg, int *error_code)
{
    struct station *st;
    struct job *job;
    int error, delay = CONFIG_DELAY_MS, ret;
    uint32_t cmd = cfg->setting_cmd;

    pthread_mutex_lock(&g_lock);
    if (!g_initialized || cmd == 0 || (cmd & ~EST_SETTING_ALL) != 0) {
        ret = fail_now(error_code, g_initialized ? EST_ERR_INVALID_PARAMETER : EST_ERR_NOT_INITIALIZED);
        pthread_mutex_unlock(&g_lock);
        return ret;
    }
    *error_code = EST_ERR_NONE;
    st = find_station(mac);
    error = reach_error(st, (cmd & ~(EST_SETTING_ADAPTER_NAME | EST_SETTING_ADAPTER_SERVER)) != 0);
    if (error == EST_ERR_NONE && owned_by_other(st))
        error = EST_ERR_REMOTE_HOST_BUSY;
    if (error == EST_ERR_NONE && st->server_status == EST_STATE_IP_CONFLICT && !(cmd & EST_SETTING_ADAPTER_SERVER))
        error = EST_ERR_NETWORK_BUSY;
    job = error == EST_ERR_NONE ? new_job(JOB_CONFIG, mac) : NULL;
    if (error == EST_ERR_NONE && job == NULL)
        error = EST_ERR_FAILED;
    if (job != NULL) {
        job->cmd = cmd;
        job->ip = cfg->ip;
        job->subnet = cfg->subnet;
        job->dhcp = cfg->dhcp;
        if (cmd & EST_SETTING_ADAPTER_NAME)
            get_name(mac, cfg->name, sizeof(cfg->name), job->text, sizeof(job->text));
        if (cmd & EST_SETTING_ADAPTER_LOCATION)
            get_name(mac, cfg->location_ptr, sizeof(cfg->location_ptr), job->location, sizeof(job->location));
        if ((cmd & EST_SETTING_ADAPTER_PWD) && cfg->password_ptr != NULL)
            copy_text(job->password, sizeof(job->password), cfg->password_ptr);
        if (cmd & EST_SETTING_FW_NAME) {
            char path[PATH_MAX] = "";
            struct stat info;
            int units = 0;
            if (cfg->fw_name != NULL) {
                while (cfg->fw_name[units] != 0 && units < PATH_MAX / 4)
                    units++;
                utf16_to_utf8((const uint8_t *)cfg->fw_name, units, path, sizeof(path));
            }
            if (stat(path, &info) != 0 || !S_ISREG(info.st_mode) || !fw_version_of(path, &job->fw_major, &job->fw_minor))
                error = EST_ERR_INVALID_FW_FILE;
            else {
                st->updating_fw = 1;
                delay = FW_UPDATE_DELAY_MS;
            }
        }
        if (error == EST_ERR_NONE && (cmd & EST_SETTING_RESET)) {
            job->value = (int)st->server_status;
            st->server_status = EST_STATE_RESTARTING;
            if (delay < RESET_DELAY_MS)
                delay = RESET_DELAY_MS;
        }
    }
    if (error != EST_ERR_NONE) {
        free(job);
        ret = fail_later(error);
    }
    else {
        st->busy = 1;
        queue_job(job, delay);
        ret = EST_OK;
    }
    pthread_mutex_unlock(&g_lock);
    return ret;
}

/* Gives a station to a host (owner "" = nobody); the result is signalled. */
static int change_owner(uint64_t mac, const char *owner, int *error_code)
{
    struct station *st;
    struct job *job;
    int error;

    if (!g_initialized)
        return fail_now(error_code, EST_ERR_NOT_INITIALIZED);
    *error_code = EST_ERR_NONE;
    st = find_station(mac);
    error = reach_error(st, 1);
    if (error == EST_ERR_NONE && st->server_status == EST_STATE_IP_CONFLICT)
        error = EST_ERR_NETWORK_BUSY;
    if (error == EST_ERR_NONE && owned_by_other(st) && strcasecmp(st->owner, owner) != 0) {
        /* Another host's station: only an idle one may be taken away (unassigned). */
        if (owner[0] != '\0' || st->device_status != EST_STATE_NONE)
            error = EST_ERR_REMOTE_HOST_BUSY;
    }
    if (error == EST_ERR_NONE && !owned_by_other(st) && st->owner[0] != '\0' && owner[0] != '\0' &&
        !is_this_host(owner) && st->device_status != EST_STATE_NONE)
        error = EST_ERR_LOCAL_HOST_BUSY;
    if (error != EST_ERR_NONE)
        return fail_later(error);
    job = new_job(JOB_OWNER, mac);
    if (job == NULL)
        return fail_later(EST_ERR_FAILED);
    copy_text(job->text, sizeof(job->text), owner);
    st->busy = 1;
    queue_job(job, CONFIG_DELAY_MS);
    return EST_OK;
}

int est_assign(uint64_t mac, int *error_code)
{
    int ret;
    pthread_mutex_lock(&g_lock);
    ret = change_owner(mac, g_this_host, error_code);
    pthread_mutex_unlock(&g_lock);
    return ret;
}

int est_assign_host_name(uint64_t mac, const char *host_name, int *error_code)
{
    int ret;
    pthread_mutex_lock(&g_lock);
    if (host_name == NULL || *host_name == '\0')
        ret = fail_now(error_code, EST_ERR_INVALID_PARAMETER);
    else
        ret = change_owner(mac, is_this_host(host_name) ? g_this_host : host_name, error_code);
    pthread_mutex_unlock(&g_lock);
    return ret;
}

int est_clear(uint64_t mac, int *error_code)
{
    int ret;
    pthread_mutex_lock(&g_lock);
    ret = change_owner(mac, "", error_code);
    pthread_mutex_unlock(&g_lock);
    return ret;
}

/* Drops the station's client connection; the change is announced. */
int est_reset_connection(uint64_t mac, int *error_code)
{
    struct station *st;
    int ret;
    pthread_mutex_lock(&g_lock);
    st = g_initialized ? find_station(mac) : NULL;
    if (st == NULL)
        ret = query_fail(error_code);
    else {
        st->device_status = EST_STATE_NONE;
        schedule_announcement();
        *error_code = EST_ERR_NONE;
        ret = EST_OK;
    }
    pthread_mutex_unlock(&g_lock);
    return ret;
}

/* ---------------------------------------------------------------- API: WMS hosts and hotkeys */

int est_get_wms_host_info_count(uint32_t *count)
{
    pthread_mutex_lock(&g_lock);
    *count = g_initialized ? (uint32_t)g_host_count : 0;
    pthread_mutex_unlock(&g_lock);
    return g_initialized ? EST_OK : EST_API_FAIL;
}

/* index is 0-based; key = the host's hotkey code (0 = none). */
int est_get_wms_host_info(uint32_t index, struct host_name *host, uint8_t *key)
{
    int ret = EST_API_FAIL;
    pthread_mutex_lock(&g_lock);
    memset(host, 0, sizeof(*host));
    *key = 0;
    if (g_initialized && index < (uint32_t)g_host_count) {
        memcpy(host->ch_host_name, g_hosts[index].name, strlen(g_hosts[index].name));
        *key = g_hosts[index].hotkey;
        ret = EST_OK;
    }
    pthread_mutex_unlock(&g_lock);
    return ret;
}

/* Sets this host's hotkey (0 = none); the result is signalled. */
int est_set_wms_local_key(uint8_t key)
{
    struct job *job;
    int ret, error = EST_ERR_NONE;
    pthread_mutex_lock(&g_lock);
    if (!g_initialized) {
        ret = fail_now(NULL, EST_ERR_NOT_INITIALIZED);
        pthread_mutex_unlock(&g_lock);
        return ret;
    }
    for (int i = 0; i < g_host_count && key != 0; i++)
        if (!is_this_host(g_hosts[i].name) && g_hosts[i].hotkey == key)
            error = EST_ERR_HOTKEY_IN_USE;
    job = error == EST_ERR_NONE ? new_job(JOB_HOTKEY, 0) : NULL;
    if (job == NULL)
        ret = fail_later(error != EST_ERR_NONE ? error : EST_ERR_FAILED);
    else {
        job->value = key;
        queue_job(job, REPLY_DELAY_MS);
        ret = EST_OK;
    }
    pthread_mutex_unlock(&g_lock);
    return ret;
}

int est_get_wms_backup_host_count(uint32_t *count)
{
    pthread_mutex_lock(&g_lock);
    *count = g_initialized ? (uint32_t)g_backup_host_count : 0;
    pthread_mutex_unlock(&g_lock);
    return g_initialized ? EST_OK : EST_API_FAIL;
}

int est_get_wms_backup_host(uint32_t index, struct host_name *host)
{
    int ret = EST_API_FAIL;
    pthread_mutex_lock(&g_lock);
    memset(host, 0, sizeof(*host));
    if (g_initialized && index < (uint32_t)g_backup_host_count) {
        memcpy(host->ch_host_name, g_backup_hosts[index], strlen(g_backup_hosts[index]));
        ret = EST_OK;
    }
    pthread_mutex_unlock(&g_lock);
    return ret;
}

static int backup_host_request(struct host_name host, int add)
{
    struct job *job;
    int ret;
    pthread_mutex_lock(&g_lock);
    if (!g_initialized || host.ch_host_name[0] == 0) {
        ret = fail_now(NULL, g_initialized ? EST_ERR_INVALID_PARAMETER : EST_ERR_NOT_INITIALIZED);
        pthread_mutex_unlock(&g_lock);
        return ret;
    }
    job = new_job(JOB_BACKUP_HOST, 0);
    if (job == NULL)
        ret = fail_later(EST_ERR_FAILED);
    else {
        ascii_to_text(host.ch_host_name, sizeof(host.ch_host_name), job->text, 64);
        job->value = add;
        queue_job(job, REPLY_DELAY_MS);
        ret = EST_OK;
    }
    pthread_mutex_unlock(&g_lock);
    return ret;
}

int est_add_wms_backup_host(struct host_name host)
{
    return backup_host_request(host, 1);
}

int est_remove_wms_backup_host(struct host_name host)
{
    return backup_host_request(host, 0);
}

/* ---------------------------------------------------------------- API: backup stations */

int est_get_wms_backup_station_count(int *count)
{
    pthread_mutex_lock(&g_lock);
    *count = g_initialized ? g_backup_station_count : 0;
    pthread_mutex_unlock(&g_lock);
    return g_initialized ? EST_OK : EST_API_FAIL;
}

int est_get_wms_backup_station(int index, struct station_mac *mac)
{
    int ret = EST_API_FAIL;
    pthread_mutex_lock(&g_lock);
    memset(mac, 0, sizeof(*mac));
    if (g_initialized && index >= 0 && index < g_backup_station_count) {
        memcpy(mac->ch_MAC_str_name, g_backup_stations[index], strlen(g_backup_stations[index]));
        ret = EST_OK;
    }
    pthread_mutex_unlock(&g_lock);
    return ret;
}

/* Replaces the list with count MAC texts written back to back (all of one length). */
int est_set_wms_backup_station(int count, const char *mac_list)
{
    struct job *job;
    size_t length = mac_list != NULL ? strlen(mac_list) : 0, each;
    int ret;

    pthread_mutex_lock(&g_lock);
    each = count > 0 ? length / (size_t)count : 0;
    if (!g_initialized || count < 0 || count > MAX_BACKUP_STATIONS ||
        (count > 0 && (each == 0 || each >= 32 || each * (size_t)count != length))) {
        ret = fail_now(NULL, g_initialized ? EST_ERR_INVALID_PARAMETER : EST_ERR_NOT_INITIALIZED);
        pthread_mutex_unlock(&g_lock);
        return ret;
    }
    job = new_job(JOB_BACKUP_STATIONS, 0);
    if (job != NULL && count > 0 && (job->list = calloc((size_t)count, 32)) == NULL) {
        free(job);
        job = NULL;
    }
    if (job == NULL)
        ret = fail_later(EST_ERR_FAILED);
    else {
        for (int i = 0; i < count; i++)
            memcpy(job->list[i], mac_list + (size_t)i * each, each);
        job->count = count;
        queue_job(job, REPLY_DELAY_MS);
        ret = EST_OK;
    }
    pthread_mutex_unlock(&g_lock);
    return ret;
}

/* ---------------------------------------------------------------- API: display power saving */

static int display_request(uint32_t ip, enum job_kind kind, int value)
{
    struct station *st;
    struct job *job;
    int error, ret;

    pthread_mutex_lock(&g_lock);
    if (!g_initialized) {
        ret = fail_now(NULL, EST_ERR_NOT_INITIALIZED);
        pthread_mutex_unlock(&g_lock);
        return ret;
    }
    if (kind == JOB_DISPLAY_GET)
        g_display_reply_valid = 0;
    st = find_station_by_ip(ip);
    error = reach_error(st, 1);
    job = error == EST_ERR_NONE ? new_job(kind, st->mac) : NULL;
    if (job == NULL)
        ret = fail_later(error != EST_ERR_NONE ? error : EST_ERR_FAILED);
    else {
        job->value = value;
        st->busy = 1;
        queue_job(job, REPLY_DELAY_MS);
        ret = EST_OK;
    }
    pthread_mutex_unlock(&g_lock);
    return ret;
}

/* Asks the station at ip for its value; est_get_display_powersaving_value reads the reply. */
int est_send_get_display_powersaving_value(uint32_t ip)
{
    return display_request(ip, JOB_DISPLAY_GET, 0);
}

int est_get_display_powersaving_value(uint8_t *value)
{
    int ret = EST_OK;
    pthread_mutex_lock(&g_lock);
    *value = g_display_reply_valid ? g_display_reply : 0;
    if (!g_initialized || !g_display_reply_valid)
        ret = fail_now(NULL, g_initialized ? EST_ERR_TIMEOUT : EST_ERR_NOT_INITIALIZED);
    pthread_mutex_unlock(&g_lock);
    return ret;
}

int est_set_display_powersaving_value(uint32_t ip, uint8_t value)
{
    return display_request(ip, JOB_DISPLAY_SET, value);
}

/* ---------------------------------------------------------------- not a service call */

/* What a person sees on the simulated station: 1 while it shows its identify signal, 0 when
 * not, -1 for an unknown station. No ServiceClientAPI call reads this; the tests do. */
int estsim_station_identifying(uint64_t mac)
{
    struct station *st;
    int ret;
    pthread_mutex_lock(&g_lock);
    st = find_station(mac);
    ret = st == NULL ? -1 : st->identifying;
    pthread_mutex_unlock(&g_lock);
    return ret;
}
