/*
 * libwinmm.so - stand-in for the Windows multimedia timer (winmm.dll) that
 * Library.Core's OnlineDataManager imports: timeSetEvent and timeKillEvent.
 *
 * timeSetEvent starts one thread that calls the callback every uDelay ms and
 * returns a nonzero timer id (the library only starts TIME_PERIODIC timers,
 * so fuEvent is not read). Ticks follow a fixed schedule; a tick whose
 * callback runs late is not repeated, and callbacks of one timer never
 * overlap. Each callback runs on a short-lived thread that the timer thread
 * waits for: a runtime that adopts a native thread on its first callback
 * (Mono) releases it when the thread ends, so a timer still running never
 * holds up the host process at exit.
 *
 * timeKillEvent stops the timer: no callback starts after it returns. Like
 * the Windows call without TIME_KILL_SYNCHRONOUS it does not wait for a
 * callback that is already running, so it is safe from inside the callback
 * itself (OnlineDataManager kills its timer there) and cannot deadlock with a
 * callback that is waiting on the caller's thread.
 */
#define _GNU_SOURCE
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <time.h>

typedef void (*timer_callback)(unsigned int timer_id, unsigned int msg, uintptr_t user,
			       unsigned int dw1, unsigned int dw2);

#define TIMERR_NOERROR 0
#define MMSYSERR_INVALPARAM 11
#define MAX_TIMERS 32

struct timer {
	unsigned int id;             /* 0: slot free */
	int stopped;
	unsigned int delay_ms;
	timer_callback callback;
	uintptr_t user;
	pthread_cond_t wake;
};

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static struct timer timers[MAX_TIMERS];
static unsigned int last_id;

static void add_ms(struct timespec *ts, unsigned int ms)
{
	ts->tv_sec += ms / 1000;
	ts->tv_nsec += (long)(ms % 1000) * 1000000L;
	if (ts->tv_nsec >= 1000000000L) {
		ts->tv_sec++;
		ts->tv_nsec -= 1000000000L;
	}
}

static int before(const struct timespec *a, const struct timespec *b)
{
	return a->tv_sec < b->tv_sec || (a->tv_sec == b->tv_sec && a->tv_nsec < b->tv_nsec);
}

struct tick {
	timer_callback callback;
	unsigned int id;
	uintptr_t user;
};

static void *tick_thread(void *arg)
{
	struct tick *tick = arg;
	tick->callback(tick->id, 0, tick->user, 0, 0);
	return NULL;
}

static void *timer_thread(void *arg)
{
	struct timer *t = arg;
	struct timespec due, now;

	pthread_mutex_lock(&lock);
	clock_gettime(CLOCK_MONOTONIC, &due);
	add_ms(&due, t->delay_ms);
	for (;;) {
		struct tick tick;
		pthread_t thread;

		while (!t->stopped && pthread_cond_timedwait(&t->wake, &lock, &due) == 0)
			;
		if (t->stopped)
			break;
		tick.callback = t->callback;
		tick.id = t->id;
		tick.user = t->user;
		pthread_mutex_unlock(&lock);

		if (pthread_create(&thread, NULL, tick_thread, &tick) == 0)
			pthread_join(thread, NULL);

		pthread_mutex_lock(&lock);
		if (t->stopped)
			break;
		/* Next tick on the schedule; ticks missed while the callback ran are skipped. */
		clock_gettime(CLOCK_MONOTONIC, &now);
		add_ms(&due, t->delay_ms);
		if (before(&due, &now)) {
			due = now;
			add_ms(&due, t->delay_ms);
		}
	}
	pthread_cond_destroy(&t->wake);
	t->id = 0;
	pthread_mutex_unlock(&lock);
	return NULL;
}

unsigned int timeSetEvent(unsigned int uDelay, unsigned int uResolution, timer_callback lpTimeProc,
			  unsigned int dwUser, int fuEvent)
{
	pthread_condattr_t attr;
	pthread_attr_t thread_attr;
	pthread_t thread;
	struct timer *t = NULL;
	unsigned int id = 0;
	int i;

	(void)uResolution;
	(void)fuEvent;
	if (!lpTimeProc || uDelay == 0)
		return 0;

	pthread_mutex_lock(&lock);
	for (i = 0; i < MAX_TIMERS && !t; i++)
		if (timers[i].id == 0)
			t = &timers[i];
	if (t) {
		if (++last_id == 0)
			last_id = 1;
		id = last_id;
		t->id = id;
		t->stopped = 0;
		t->delay_ms = uDelay;
		t->callback = lpTimeProc;
		t->user = dwUser;
		pthread_condattr_init(&attr);
		pthread_condattr_setclock(&attr, CLOCK_MONOTONIC);
		pthread_cond_init(&t->wake, &attr);
		pthread_condattr_destroy(&attr);

		pthread_attr_init(&thread_attr);
		pthread_attr_setdetachstate(&thread_attr, PTHREAD_CREATE_DETACHED);
		if (pthread_create(&thread, &thread_attr, timer_thread, t) != 0) {
			pthread_cond_destroy(&t->wake);
			t->id = 0;
			id = 0;
		}
		pthread_attr_destroy(&thread_attr);
	}
	pthread_mutex_unlock(&lock);
	return id;
}

unsigned int timeKillEvent(unsigned int uTimerID)
{
	unsigned int result = MMSYSERR_INVALPARAM;
	int i;

	pthread_mutex_lock(&lock);
	for (i = 0; i < MAX_TIMERS; i++)
		if (uTimerID != 0 && timers[i].id == uTimerID && !timers[i].stopped) {
			timers[i].stopped = 1;
			pthread_cond_signal(&timers[i].wake);
			result = TIMERR_NOERROR;
		}
	pthread_mutex_unlock(&lock);
	return result;
}
