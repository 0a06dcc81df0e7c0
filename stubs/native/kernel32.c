/*
 * STAND-IN of the Windows kernel32.dll entry points the add-in calls (Win32API.cs): event objects
 * and the wait on them. Built as libvnkernel32.so; VelraNia.dll.config maps "kernel32.dll" to it.
 * The device-service stand-in (libEstService.so) links this library and signals its events
 * through the same table, so one wait sees both.
 *
 * Handles are indexes into one table (index + 1). All events share one mutex and one condition
 * variable; SetEvent wakes every waiter and each re-checks its own handles. An event stays
 * allocated until it is closed and no wait uses it (a wait may still be running when the last
 * handle is closed, as on Windows).
 */
#define _GNU_SOURCE
#include <errno.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <time.h>

#define WAIT_OBJECT_0   0x00000000u
#define WAIT_TIMEOUT    0x00000102u
#define WAIT_FAILED     0xFFFFFFFFu
#define INFINITE        0xFFFFFFFFu
#define MAXIMUM_WAIT_OBJECTS 64

struct vn_event
{
    int manual_reset;
    int signaled;
    int closed;
    int waiters;
};

static pthread_mutex_t g_lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t g_changed;
static pthread_once_t g_once = PTHREAD_ONCE_INIT;
static struct vn_event **g_table;
static size_t g_capacity;

static void init_cond(void)
{
    pthread_condattr_t attr;
    pthread_condattr_init(&attr);
    pthread_condattr_setclock(&attr, CLOCK_MONOTONIC);
    pthread_cond_init(&g_changed, &attr);
    pthread_condattr_destroy(&attr);
}

/* Caller holds g_lock. */
static struct vn_event *lookup(void *handle)
{
    uintptr_t index = (uintptr_t)handle;
    if (index == 0 || index > g_capacity)
        return NULL;
    return g_table[index - 1];
}

/* lpEventAttributes is ignored; named events are not supported by this stand-in. */
void *CreateEvent(void *attributes, int manual_reset, int initial_state, const char *name)
{
    struct vn_event *ev;
    size_t i;
    (void)attributes;

    if (name != NULL)
        return NULL;
    pthread_once(&g_once, init_cond);
    ev = calloc(1, sizeof(*ev));
    if (ev == NULL)
        return NULL;
    ev->manual_reset = manual_reset != 0;
    ev->signaled = initial_state != 0;

    pthread_mutex_lock(&g_lock);
    for (i = 0; i < g_capacity && g_table[i] != NULL; i++)
        ;
    if (i == g_capacity) {
        size_t capacity = g_capacity ? g_capacity * 2 : 16;
        struct vn_event **table = realloc(g_table, capacity * sizeof(*table));
        if (table == NULL) {
            pthread_mutex_unlock(&g_lock);
            free(ev);
            return NULL;
        }
        for (size_t j = g_capacity; j < capacity; j++)
            table[j] = NULL;
        g_table = table;
        g_capacity = capacity;
    }
    g_table[i] = ev;
    pthread_mutex_unlock(&g_lock);
    return (void *)(uintptr_t)(i + 1);
}

int SetEvent(void *handle)
{
    struct vn_event *ev;
    pthread_once(&g_once, init_cond);
    pthread_mutex_lock(&g_lock);
    ev = lookup(handle);
    if (ev != NULL) {
        ev->signaled = 1;
        pthread_cond_broadcast(&g_changed);
    }
    pthread_mutex_unlock(&g_lock);
    return ev != NULL;
}

int CloseHandle(void *handle)
{
    struct vn_event *ev;
    pthread_mutex_lock(&g_lock);
    ev = lookup(handle);
    if (ev != NULL) {
        g_table[(uintptr_t)handle - 1] = NULL;
        ev->closed = 1;
        if (ev->waiters == 0)
            free(ev);
    }
    pthread_mutex_unlock(&g_lock);
    return ev != NULL;
}

/* Caller holds g_lock. Returns the index of the signalled handle (taking the signal of an
 * auto-reset event), or -1 while the wait is not satisfied. */
static int satisfied(struct vn_event **evs, uint32_t count, int wait_all)
{
    uint32_t i;
    if (wait_all) {
        for (i = 0; i < count; i++)
            if (!evs[i]->signaled)
                return -1;
        for (i = 0; i < count; i++)
            if (!evs[i]->manual_reset)
                evs[i]->signaled = 0;
        return 0;
    }
    for (i = 0; i < count; i++) {
        if (evs[i]->signaled) {
            if (!evs[i]->manual_reset)
                evs[i]->signaled = 0;
            return (int)i;
        }
    }
    return -1;
}

uint32_t WaitForMultipleObjects(uint32_t count, void *const *handles, int wait_all, uint32_t milliseconds)
{
    struct vn_event *evs[MAXIMUM_WAIT_OBJECTS];
    struct timespec deadline;
    uint32_t i, result = WAIT_TIMEOUT;
    int timed_out = 0;

    if (count == 0 || count > MAXIMUM_WAIT_OBJECTS || handles == NULL)
        return WAIT_FAILED;
    pthread_once(&g_once, init_cond);
    if (milliseconds != INFINITE) {
        clock_gettime(CLOCK_MONOTONIC, &deadline);
        deadline.tv_sec += milliseconds / 1000;
        deadline.tv_nsec += (long)(milliseconds % 1000) * 1000000L;
        if (deadline.tv_nsec >= 1000000000L) {
            deadline.tv_sec++;
            deadline.tv_nsec -= 1000000000L;
        }
    }

    pthread_mutex_lock(&g_lock);
    for (i = 0; i < count; i++) {
        evs[i] = lookup(handles[i]);
        if (evs[i] == NULL) {
            pthread_mutex_unlock(&g_lock);
            return WAIT_FAILED;
        }
    }
    for (i = 0; i < count; i++)
        evs[i]->waiters++;

    for (;;) {
        int index = satisfied(evs, count, wait_all);
        if (index >= 0) {
            result = WAIT_OBJECT_0 + (uint32_t)index;
            break;
        }
        if (timed_out || milliseconds == 0)
            break;
        if (milliseconds == INFINITE)
            pthread_cond_wait(&g_changed, &g_lock);
        else if (pthread_cond_timedwait(&g_changed, &g_lock, &deadline) == ETIMEDOUT)
            timed_out = 1;
    }

    for (i = 0; i < count; i++)
        evs[i]->waiters--;
    for (i = 0; i < count; i++) {
        struct vn_event *ev = evs[i];
        if (ev != NULL && ev->closed && ev->waiters == 0) {
            for (uint32_t j = i; j < count; j++)
                if (evs[j] == ev)
                    evs[j] = NULL;
            free(ev);
        }
    }
    pthread_mutex_unlock(&g_lock);
    return result;
}
