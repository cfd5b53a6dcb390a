/*
 * Stand-in for the meter maker's HidApi.dll and for the meters on its USB HID cable (PC773, PC700/710/720M,
 * PC7000, PC20), which this machine does not have. Built by gcc to libHidApi.so beside PCLink7.exe, where Mono
 * finds it for DllImport("HidApi.dll").
 *
 * Exports what the program calls: requestDmmData and getDmmData (the meters' request/read pair), and the three
 * the device scanner and DeviceInfoMng call: findDmmDevice, openDmmDevice, closeDmmDevice.
 *
 * The meters are listed in the text file named by the environment variable HIDAPI_METERS. The file is read again
 * at each scan (findDmmDevice with index 0) and whenever it changes, so editing it plugs and unplugs meters:
 *
 *   meter 0700 10001 130     # PID (hex), serial, and for PID 0700 the model id it answers (130 PC700, 134 PC7000)
 *   live 00 00 20 00 A0 ...  # a frame for a live request; several lines are served in turn, then the first again
 *   memory 00 00 09 ...      # a 27-byte memory chunk for import requests (0x52: 0x88 first, 0x89 next, 0x8A again)
 *   meter 0773 10002
 *   live 00 31 31 32 33 34 3B 30 30 38 0D 0A
 *
 * All meters have the vendor id 0x11CD. A live request is (0x73, any) for PID 0773, (0x20, any) for PID 0020 and
 * (model id, any) for PID 0700; a request with the other PC700/PC7000 model id is accepted and its read returns
 * 258 (WAIT_TIMEOUT). After a memory chunk the next read is a 9-byte trailer with the chunk's 16-bit sum in bytes
 * 1-2. A closed or unknown handle, or a meter no longer in the file, gives 1167 (ERROR_DEVICE_NOT_CONNECTED).
 * getDmmData always fills (zero-padded) the buffer the caller passed in *byInBytes.
 */
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

#define VENDOR_ID 0x11CD
#define MAX_METERS 32
#define MAX_FRAMES 32
#define FRAME_MAX 64

#define OK 0
#define WAIT_TIMEOUT 258
#define ERROR_NO_MORE_ITEMS 259
#define ERROR_INVALID_HANDLE 6
#define ERROR_DEVICE_NOT_CONNECTED 1167

typedef struct {
    int len;
    unsigned char b[FRAME_MAX];
} frame_t;

typedef struct {
    int pid;
    long long serial;
    int model;
    int nlive;
    frame_t live[MAX_FRAMES];
    int nmem;
    frame_t mem[MAX_FRAMES];
} meter_t;

enum { PENDING_NONE, PENDING_LIVE, PENDING_WRONG_MODEL, PENDING_CHUNK, PENDING_TRAILER };

typedef struct handle {
    intptr_t id;
    int pid;
    long long serial;
    int pending;
    int liveIndex;
    int memIndex;
    unsigned sum;
    struct handle *next;
} handle_t;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static meter_t meters[MAX_METERS];
static int meterCount;
static handle_t *handles;
static intptr_t nextId = 0x1000;
static char loadedPath[4096];
static struct stat loadedStat;

static void parseFrame(frame_t *f, char *p)
{
    char *tok;
    f->len = 0;
    for (tok = strtok(p, " \t\r\n"); tok != NULL && f->len < FRAME_MAX; tok = strtok(NULL, " \t\r\n")) {
        f->b[f->len++] = (unsigned char)strtoul(tok, NULL, 16);
    }
}

/* Reads the meter file; a missing variable or file means no meters. */
static void loadMeters(void)
{
    const char *path = getenv("HIDAPI_METERS");
    FILE *fp;
    char line[1024];
    meter_t *m = NULL;

    meterCount = 0;
    loadedPath[0] = '\0';
    memset(&loadedStat, 0, sizeof loadedStat);
    if (path == NULL || (fp = fopen(path, "r")) == NULL) {
        return;
    }
    snprintf(loadedPath, sizeof loadedPath, "%s", path);
    fstat(fileno(fp), &loadedStat);
    while (fgets(line, sizeof line, fp) != NULL) {
        char *hash = strchr(line, '#');
        char kind[16];
        int used = 0;
        if (hash != NULL) {
            *hash = '\0';
        }
        if (sscanf(line, "%15s%n", kind, &used) != 1) {
            continue;
        }
        if (strcmp(kind, "meter") == 0) {
            unsigned pid = 0;
            long long serial = 0;
            int model = 130;
            if (meterCount >= MAX_METERS || sscanf(line + used, "%x %lld %d", &pid, &serial, &model) < 2) {
                m = NULL;
                continue;
            }
            m = &meters[meterCount++];
            memset(m, 0, sizeof *m);
            m->pid = (int)pid;
            m->serial = serial;
            m->model = model;
        } else if (m != NULL && strcmp(kind, "live") == 0 && m->nlive < MAX_FRAMES) {
            parseFrame(&m->live[m->nlive++], line + used);
        } else if (m != NULL && strcmp(kind, "memory") == 0 && m->nmem < MAX_FRAMES) {
            parseFrame(&m->mem[m->nmem++], line + used);
        }
    }
    fclose(fp);
}

/* Reads the file again when the variable names another file or the file has changed. */
static void reloadIfChanged(void)
{
    const char *path = getenv("HIDAPI_METERS");
    struct stat st;
    if (path == NULL || stat(path, &st) != 0) {
        if (path != NULL || loadedPath[0] != '\0') {
            loadMeters();
        }
        return;
    }
    if (strcmp(path, loadedPath) != 0 || st.st_ino != loadedStat.st_ino || st.st_size != loadedStat.st_size
        || st.st_mtim.tv_sec != loadedStat.st_mtim.tv_sec || st.st_mtim.tv_nsec != loadedStat.st_mtim.tv_nsec) {
        loadMeters();
    }
}

static meter_t *findMeter(int pid, long long serial)
{
    int i;
    for (i = 0; i < meterCount; i++) {
        if (meters[i].pid == pid && meters[i].serial == serial) {
            return &meters[i];
        }
    }
    return NULL;
}

static handle_t *findHandle(void *h)
{
    handle_t *p;
    for (p = handles; p != NULL; p = p->next) {
        if ((void *)p->id == h) {
            return p;
        }
    }
    return NULL;
}

static void makePath(char *path, int pathSize, const meter_t *m)
{
    snprintf(path, (size_t)pathSize, "hid:%04x:%04x:%lld", VENDOR_ID, m->pid, m->serial);
}

int findDmmDevice(int vendorId, int productId, int index, char *path, int pathSize, long long *serialNumber)
{
    int i, n = 0, ret = ERROR_NO_MORE_ITEMS;
    pthread_mutex_lock(&lock);
    if (index == 0) {
        loadMeters();
    }
    for (i = 0; i < meterCount && vendorId == VENDOR_ID; i++) {
        if (meters[i].pid == productId && n++ == index) {
            if (path != NULL && pathSize > 0) {
                makePath(path, pathSize, &meters[i]);
            }
            if (serialNumber != NULL) {
                *serialNumber = meters[i].serial;
            }
            ret = OK;
            break;
        }
    }
    pthread_mutex_unlock(&lock);
    return ret;
}

void *openDmmDevice(const char *path)
{
    void *ret = (void *)(intptr_t)-1;
    char p[128];
    int i;
    pthread_mutex_lock(&lock);
    reloadIfChanged();
    for (i = 0; i < meterCount && path != NULL; i++) {
        makePath(p, sizeof p, &meters[i]);
        if (strcmp(p, path) == 0) {
            handle_t *h = calloc(1, sizeof *h);
            if (h != NULL) {
                h->id = nextId++;
                h->pid = meters[i].pid;
                h->serial = meters[i].serial;
                h->next = handles;
                handles = h;
                ret = (void *)h->id;
            }
            break;
        }
    }
    pthread_mutex_unlock(&lock);
    return ret;
}

int closeDmmDevice(void *handle)
{
    handle_t **pp;
    int ret = ERROR_INVALID_HANDLE;
    pthread_mutex_lock(&lock);
    for (pp = &handles; *pp != NULL; pp = &(*pp)->next) {
        if ((void *)(*pp)->id == handle) {
            handle_t *h = *pp;
            *pp = h->next;
            free(h);
            ret = OK;
            break;
        }
    }
    pthread_mutex_unlock(&lock);
    return ret;
}

int requestDmmData(void *hHIDDev, int modelId, int typeId)
{
    handle_t *h;
    meter_t *m;
    int ret = OK;
    pthread_mutex_lock(&lock);
    reloadIfChanged();
    h = findHandle(hHIDDev);
    m = h != NULL ? findMeter(h->pid, h->serial) : NULL;
    if (m == NULL) {
        ret = ERROR_DEVICE_NOT_CONNECTED;
    } else if (modelId == 0x52 && (typeId == 0x88 || typeId == 0x89 || typeId == 0x8A)) {
        if (typeId == 0x88) {
            h->memIndex = 0;
        } else if (typeId == 0x89) {
            h->memIndex++;
        }
        h->pending = PENDING_CHUNK;
    } else if ((m->pid == 0x0773 && modelId == 0x73) || (m->pid == 0x0020 && modelId == 0x20)
               || (m->pid == 0x0700 && modelId == m->model)) {
        h->pending = PENDING_LIVE;
    } else {
        h->pending = PENDING_WRONG_MODEL;
    }
    pthread_mutex_unlock(&lock);
    return ret;
}

int getDmmData(void *hHIDDev, int rcvLen, unsigned char **byInBytes)
{
    handle_t *h;
    meter_t *m;
    unsigned char *buf;
    int ret = WAIT_TIMEOUT, i;
    const frame_t *f = NULL;

    if (byInBytes == NULL || rcvLen < 0) {
        return ERROR_INVALID_HANDLE;
    }
    if (*byInBytes == NULL) {
        *byInBytes = malloc(rcvLen > 0 ? (size_t)rcvLen : 1);
        if (*byInBytes == NULL) {
            return WAIT_TIMEOUT;
        }
    }
    buf = *byInBytes;
    memset(buf, 0, (size_t)rcvLen);

    pthread_mutex_lock(&lock);
    reloadIfChanged();
    h = findHandle(hHIDDev);
    m = h != NULL ? findMeter(h->pid, h->serial) : NULL;
    if (m == NULL) {
        ret = ERROR_DEVICE_NOT_CONNECTED;
    } else {
        switch (h->pending) {
        case PENDING_LIVE:
            if (m->nlive > 0) {
                f = &m->live[h->liveIndex % m->nlive];
                h->liveIndex++;
            }
            h->pending = PENDING_NONE;
            break;
        case PENDING_CHUNK:
            if (h->memIndex < m->nmem) {
                f = &m->mem[h->memIndex];
                h->pending = PENDING_TRAILER;
            } else {
                h->pending = PENDING_NONE;
            }
            break;
        case PENDING_TRAILER:
            if (rcvLen >= 3) {
                buf[1] = (unsigned char)(h->sum & 0xFF);
                buf[2] = (unsigned char)((h->sum >> 8) & 0xFF);
            }
            h->pending = PENDING_NONE;
            ret = OK;
            break;
        default:
            h->pending = PENDING_NONE;
            break;
        }
        if (f != NULL) {
            memcpy(buf, f->b, (size_t)(f->len < rcvLen ? f->len : rcvLen));
            h->sum = 0;
            for (i = 0; i < rcvLen; i++) {
                h->sum += buf[i];
            }
            ret = OK;
        }
    }
    pthread_mutex_unlock(&lock);
    return ret;
}
