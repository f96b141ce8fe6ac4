/*
 * libusbcomm.so - stand-in for the native usbcomm library (usbcomm.dll) that
 * Library.Core's AGSUsbCommWrapper loads. It plays the norritro four-channel
 * water-quality meter at the other end of the USB link, following
 * ../shared/meter-protocol.md: every command the library sends is answered
 * through the registered data callback, from a thread of this library (never
 * the caller's), without echo; each reply line ends in "\r" and each reply
 * ends in ">" with nothing after it. Unknown commands get
 * "Invalid Command\r>". Commands are answered one at a time, in order.
 *
 * Everything it sends is computed from its own state: model (AB or XL),
 * serial number, the four channel modes, the real local clock, readings that
 * drift slowly over time, a sample counter, the records it logs on every
 * GETMEAS (plus earlier ones per mode held from the start) and its
 * calibration per mode.
 *
 * Configuration, read once when the library is loaded:
 *   METER_MODEL    AB or XL (default AB)
 *   METER_SERIAL   serial number (default AB15012345 / XL15012345 by model)
 *   METER_MODES    GETMODE-style list, e.g. "CH1,pH,CH3,DO"; channels not
 *                  listed are off (default CH1,pH,CH2,mV,CH3,DO,CH4,COND)
 *   METER_CONTROL  control file (default /tmp/norritro-meter.ctl)
 * The control file is checked before every command and a few times a second;
 * whenever its content (or modification time) has changed since the library
 * was loaded, its KEY=VALUE lines are applied (what the file holds at load
 * is left alone, so the environment sets the meter up):
 *   MODEL=AB|XL  SERIAL=...  MODES=CH1,pH,...  PLUGGED=0|1
 * PLUGGED takes effect at once: while unplugged the meter answers nothing and
 * the connection cannot be opened. MODEL and SERIAL take effect at the next
 * SYSTEM query and MODES at the next GETMODE query (or SETCHNL / SETMODE), so
 * the host never receives a reply laid out for a setup it has not yet read:
 * the library picks layouts from the last SYSTEM reply and routes GETMEAS by
 * the last GETMODE reply.
 */
#define _GNU_SOURCE
#include <ctype.h>
#include <locale.h>
#include <math.h>
#include <pthread.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <sys/time.h>
#include <time.h>

typedef void (*pnp_callback)(int arrived);
typedef void (*data_callback)(const char *data);

/* Channel modes, numbered as DeviceMode numbers them. */
enum { NONE, PH, MV, ION, DO, BOD, OUR, SOUR, COND, RES, TDS, SAL, MODE_COUNT };

/* Names used in GETMODE replies and in GETLOG / GETCAL arguments. */
static const char *mode_names[MODE_COUNT] = {
	"NONE", "pH", "mV", "ION", "DO", "BOD", "OUR", "SOUR", "COND", "RES", "TDS", "SAL"
};
/* Names SETMODE accepts. */
static const char *setmode_names[MODE_COUNT] = {
	"", "PH", "MV", "ION", "DO", "BOD", "OUR", "SOUR", "COND", "RESISTIVITY", "TDS", "SALINITY"
};
/* Mode a channel gets from SETCHNL, and the modes without METER_MODES. */
static const int default_modes[5] = { NONE, PH, PH, DO, COND };
static const int start_modes[5] = { NONE, PH, MV, DO, COND };
static const char *month_names[12] = {
	"Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec"
};

#define COMPANY "NORRITRO"
#define USER_ID "USER01"
#define PI 3.14159265358979323846
#define LOG_MAX 100          /* records kept per channel and mode */
#define EARLIER_RECORDS 20   /* records per mode held from the start */
#define QUEUE_LEN 16
#define CMD_MAX 128

/* ---- state shared with the caller's threads (guarded by lock) ---- */
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t wake;
static pthread_once_t once = PTHREAD_ONCE_INIT;
static pnp_callback pnp_cb;
static data_callback data_cb;
static int listening = 1;
static int plugged = 1;
static int connection_open;
static char inbuf[CMD_MAX];
static int inlen;
static char queue[QUEUE_LEN][CMD_MAX];
static int queue_head, queue_count;

/* ---- meter state, used by the worker thread only ---- */
static int model_xl;
static char serial[32];
static int serial_given;
static int modes[5];                 /* index 1..4 */
static int sample_no;                /* last sample number used */
static double start_time;

/* Control-file changes waiting for SYSTEM (identity) or GETMODE (modes). */
static int pending_model = -1;
static char pending_serial[32];
static int pending_modes[5];
static int pending_modes_set;

static char control_path[512];
static char control_text[4096];
static struct timespec control_mtime;

struct log_record { double t; int sample; };
struct mode_log { int count, next; struct log_record rec[LOG_MAX]; };
static struct mode_log logs[5][MODE_COUNT];

/* Calibration of the pH, mV and ION modes per channel 1 and 2. */
struct probe_cal {
	double ph_slope[2];      /* %, between buffers 1-2 and 2-3 */
	double ph_offset;        /* mV at pH 7 */
	double mv_offset;        /* relative mV zero */
	double ion_slope[2];     /* mV/dec */
	double ion_e0;           /* mV at 1 ppm */
};
static const double ph_buffers[3] = { 4.01, 7.00, 10.01 };
static const double ion_standards[3] = { 1.00, 10.0, 100.0 };
static struct probe_cal probe_cal[3];

/* ------------------------------------------------------------------ */
/* Readings: pure functions of channel, mode and time                 */
/* ------------------------------------------------------------------ */

static double wave(double t, double period, double phase)
{
	return sin(2.0 * PI * t / period + phase);
}

static double temperature(int ch, double t)
{
	return 25.0 + 0.4 * wave(t, 600.0, ch) + 0.1 * wave(t, 97.0, 2.0 * ch);
}

static double mean2(const double v[2])
{
	return (v[0] + v[1]) / 2.0;
}

static double ph_value(int ch, double t)
{
	return (ch == 1 ? 7.00 : 6.50) + 0.30 * wave(t, 300.0, 1.7 * ch) + 0.02 * wave(t, 23.0, ch);
}

/* Electrode potential for a pH, from the channel's calibration. */
static double ph_mv(int ch, double ph, double temp)
{
	const struct probe_cal *c = &probe_cal[ch];
	return c->ph_offset - mean2(c->ph_slope) / 100.0 * 59.16 * (temp + 273.15) / 298.15 * (ph - 7.0);
}

static double mv_value(int ch, double t)
{
	return (ch == 1 ? 125.0 : 210.0) + 12.0 * wave(t, 240.0, ch) + 0.5 * wave(t, 17.0, ch);
}

static double ion_ppm(int ch, double t)
{
	return (ch == 1 ? 1.0 : 10.0) * pow(10.0, 0.25 * wave(t, 360.0, ch));
}

static double ion_mv(int ch, double ppm)
{
	const struct probe_cal *c = &probe_cal[ch];
	return c->ion_e0 + mean2(c->ion_slope) * log10(ppm);
}

/* DO, BOD, OUR or SOUR value in its own unit. */
static double oxygen_value(int mode, double t)
{
	switch (mode) {
	case DO:   return 8.26 - 0.18 * (temperature(3, t) - 25.0) + 0.15 * wave(t, 420.0, 0.3);
	case BOD:  return 5.10 + 0.40 * wave(t, 500.0, 1.1);
	case OUR:  return 1.20 + 0.15 * wave(t, 360.0, 0.7);
	default:   return 8.50 + 0.60 * wave(t, 360.0, 1.9);
	}
}

static const char *oxygen_unit(int mode)
{
	switch (mode) {
	case OUR:  return "mg/L/h";
	case SOUR: return "mg/g/h";
	default:   return "mg/L";
	}
}

/* Probe current in uA: DO and BOD read the oxygen itself, OUR and SOUR
 * the oxygen left in the respiration vessel. */
static double oxygen_current(int mode, double t)
{
	if (mode == DO || mode == BOD)
		return 0.151 * oxygen_value(mode, t);
	return 0.80 + 0.05 * wave(t, 150.0, mode);
}

/* Cell constant (/cm) of the conductivity probe in each channel 4 mode. */
static double cell_constant(int mode)
{
	return mode == RES ? 0.100 : 1.000;
}

#define TEMP_COEF 2.00      /* %/C */
#define TEMP_REF 25.0       /* C */
#define TDS_FACTOR 0.50

/* Conductivity at 25 C in uS/cm for the channel 4 modes. */
static double conductivity(int mode, double t)
{
	switch (mode) {
	case RES:  return 1.0 / (18.18 + 0.02 * wave(t, 300.0, 0.4));
	case SAL:  return 53000.0 * (35.0 + 0.3 * wave(t, 450.0, 2.2)) / 35.0;
	default:   return 1413.0 * (1.0 + 0.01 * wave(t, 480.0, 0.5));
	}
}

/* Conductance seen by the cell (uS), i.e. before temperature compensation. */
static double conductance(int mode, double t)
{
	return conductivity(mode, t) * (1.0 + TEMP_COEF / 100.0 * (temperature(4, t) - TEMP_REF))
		/ cell_constant(mode);
}

/* ------------------------------------------------------------------ */
/* Calibration                                                         */
/* ------------------------------------------------------------------ */

static void init_calibration(void)
{
	int ch;
	for (ch = 1; ch <= 2; ch++) {
		struct probe_cal *c = &probe_cal[ch];
		c->ph_slope[0] = ch == 1 ? 98.5 : 97.8;
		c->ph_slope[1] = ch == 1 ? 99.1 : 98.6;
		c->ph_offset = ch == 1 ? -2.3 : 1.6;
		c->mv_offset = ch == 1 ? 25.4 : -12.6;
		c->ion_slope[0] = ch == 1 ? -58.9 : -57.8;
		c->ion_slope[1] = ch == 1 ? -59.1 : -58.6;
		c->ion_e0 = ch == 1 ? 120.0 : 150.0;
	}
}

/* When the channel was last calibrated in this mode: two days before start. */
static double calibration_time(int ch, int mode)
{
	return floor(start_time) - 2 * 86400.0 + 3600.0 * ch + 300.0 * mode;
}

/* Conductivity standards (uS/cm) used for each channel 4 mode. */
static int cond_standards(int mode, double std[2])
{
	switch (mode) {
	case RES: std[0] = 10.0; std[1] = 84.0; return 2;
	case SAL: std[0] = 53000.0; return 1;
	default:  std[0] = 1413.0; std[1] = 12880.0; return 2;
	}
}

static double cond_factor(int mode, int point)
{
	return 0.998 + 0.004 * point - 0.001 * (mode - COND);
}

/* Number of standards behind the readings of a mode (the "std#" token). */
static int standards_used(int mode)
{
	double std[2];
	switch (mode) {
	case PH: case ION: return 3;
	case MV: case BOD: case OUR: case SOUR: return 1;
	case DO: return 2;
	default: return cond_standards(mode, std);
	}
}

/* ------------------------------------------------------------------ */
/* Reply text                                                          */
/* ------------------------------------------------------------------ */

struct reply { char *text; size_t len, cap; int line_start; };

static void append(struct reply *r, const char *s)
{
	size_t n = strlen(s);
	if (r->len + n + 1 > r->cap) {
		size_t cap = r->cap ? r->cap : 4096;
		char *grown;
		while (r->len + n + 1 > cap)
			cap *= 2;
		grown = realloc(r->text, cap);
		if (!grown)
			return;
		r->text = grown;
		r->cap = cap;
	}
	memcpy(r->text + r->len, s, n + 1);
	r->len += n;
}

/* Appends one comma-separated token. */
static void tok(struct reply *r, const char *fmt, ...)
{
	char s[160];
	va_list ap;
	va_start(ap, fmt);
	vsnprintf(s, sizeof s, fmt, ap);
	va_end(ap);
	if (!r->line_start)
		append(r, ",");
	append(r, s);
	r->line_start = 0;
}

static void end_line(struct reply *r)
{
	append(r, "\r");
	r->line_start = 1;
}

/* Number with about four significant digits, as the display shows it. */
static void tok_value(struct reply *r, double v)
{
	double a = fabs(v);
	if (a >= 1000.0)
		tok(r, "%.0f", v);
	else if (a >= 100.0)
		tok(r, "%.1f", v);
	else if (a >= 10.0)
		tok(r, "%.2f", v);
	else
		tok(r, "%.3f", v);
}

/* Conductivity or conductance with the unit scaled to uS or mS. */
static void tok_cond(struct reply *r, double us, const char *suffix)
{
	if (us >= 10000.0) {
		tok_value(r, us / 1000.0);
		tok(r, "mS%s", suffix);
	} else {
		tok_value(r, us);
		tok(r, "uS%s", suffix);
	}
}

static const char *model_name(void)
{
	return model_xl ? "XL150" : "AB150";
}

static const char *revision(void)
{
	return model_xl ? "2.10" : "1.05";
}

/* AB dates are MM-DD-YY, XL dates DD-Mon-YY; times are HH:MM:SS. */
static void tok_date_time(struct reply *r, double t)
{
	time_t secs = (time_t)floor(t);
	struct tm tm;
	localtime_r(&secs, &tm);
	if (model_xl)
		tok(r, "%02d-%s-%02d", tm.tm_mday, month_names[tm.tm_mon], tm.tm_year % 100);
	else
		tok(r, "%02d-%02d-%02d", tm.tm_mon + 1, tm.tm_mday, tm.tm_year % 100);
	tok(r, "%02d:%02d:%02d", tm.tm_hour, tm.tm_min, tm.tm_sec);
}

/* Record header: AB has 4 tokens, XL (and every DO-family log) 7. */
static void tok_header(struct reply *r, double t, int long_form)
{
	if (long_form) {
		tok(r, COMPANY);
		tok(r, "%s", model_name());
		tok(r, "%s", serial);
		tok(r, "%s", revision());
		tok(r, USER_ID);
	} else {
		tok(r, "%s", model_name());
		tok(r, "%s", serial);
	}
	tok_date_time(r, t);
}

static void tok_temperature(struct reply *r, int ch, double t)
{
	tok(r, "%.1f", temperature(ch, t));
	tok(r, "C");
	tok(r, "ATC");
}

/* One channel's block of a GETMEAS line (live) or of a GETLOG record. The
 * token layouts are those of meter-protocol.md section 5 and 6. */
static void tok_block(struct reply *r, int ch, int mode, double t, int sample, int live)
{
	const struct probe_cal *pc = &probe_cal[ch <= 2 ? ch : 0];
	int std_no = standards_used(mode);
	double temp = temperature(ch, t);

	tok(r, "S%03d", sample);
	switch (mode) {
	case PH: {
		double ph = ph_value(ch, t);
		tok(r, "%.2f", ph);
		tok(r, "pH");
		tok(r, "%.1f", ph_mv(ch, ph, temp));
		tok(r, "mV");
		tok_temperature(r, ch, t);
		if (model_xl) {
			tok(r, "%.1f%%", mean2(pc->ph_slope));
			tok(r, "%.1f", pc->ph_offset);
			tok(r, "mV");
			tok(r, "CH%d", ch);
		} else {
			tok(r, "%.1f", mean2(pc->ph_slope));
			tok(r, "%%");
			if (live) {
				tok(r, "%.1f", pc->ph_offset);
				tok(r, "mV");
			}
		}
		tok(r, "%d", std_no);
		break;
	}
	case MV: {
		double mv = round(mv_value(ch, t) * 10.0) / 10.0;
		tok(r, "%.1f", mv);
		tok(r, "mV");
		/* AB sends the relative zero (reading minus offset), XL the offset. */
		tok(r, "%.1f", model_xl ? pc->mv_offset : mv - pc->mv_offset);
		tok(r, "mV");
		tok_temperature(r, ch, t);
		if (model_xl) {
			tok(r, "CH%d", ch);
			tok(r, "%d", std_no);
		} else if (live) {
			tok(r, "%d", std_no);   /* the spare 9th token of the AB live block */
		}
		break;
	}
	case ION: {
		double ppm = ion_ppm(ch, t);
		tok_value(r, ppm);
		tok(r, "ppm");
		tok(r, "%.1f", ion_mv(ch, ppm));
		tok(r, "mV");
		tok_temperature(r, ch, t);
		if (model_xl) {
			tok(r, "%.1fmV/dec", mean2(pc->ion_slope));
			tok(r, "CH%d", ch);
		} else {
			tok(r, "%.1f", mean2(pc->ion_slope));
			tok(r, "mV/dec");
		}
		tok(r, "%d", std_no);
		break;
	}
	case DO: case BOD: case OUR: case SOUR:
		tok(r, "%.2f", oxygen_value(mode, t));
		tok(r, "%s", oxygen_unit(mode));
		tok(r, "%.2f", oxygen_current(mode, t));
		tok(r, "uA");
		tok_temperature(r, ch, t);
		tok(r, "760");
		tok(r, "mmHg");
		tok(r, "0.0");
		tok(r, "ppt");
		if (model_xl)
			tok(r, "CH%d", ch);
		else
			tok(r, "%d", ch);
		tok(r, "%d", std_no);
		break;
	case COND: case RES: case TDS: case SAL: {
		double k = cell_constant(mode);
		double kappa = conductivity(mode, t);
		switch (mode) {
		case COND:
			tok_cond(r, kappa, "/cm");
			break;
		case RES:
			tok(r, "%.2f", 1.0 / kappa);
			tok(r, "MOhm-cm");
			break;
		case TDS:
			tok(r, "%.0f", kappa * TDS_FACTOR);
			tok(r, "ppm");
			if (!model_xl)
				tok(r, "%.2f", TDS_FACTOR);
			break;
		default:
			tok(r, "%.1f", 35.0 * kappa / 53000.0);
			tok(r, "ppt");
			break;
		}
		tok_cond(r, conductance(mode, t), "");
		tok_temperature(r, ch, t);
		if (model_xl || mode != SAL) {
			tok(r, "%.2f", TEMP_COEF);
			tok(r, "%%/C");
		}
		tok(r, "%.1f", TEMP_REF);
		tok(r, "C");
		if (!model_xl && live && (mode == RES || mode == TDS))
			tok(r, "CH%d", ch);
		tok(r, "%.3f", k);
		tok(r, "/cm");
		if (model_xl) {
			tok(r, "%.3f", cond_factor(mode, 0));
			tok(r, "CH%d", ch);
		}
		tok(r, "%d", std_no);
		break;
	}
	}
}

/* ------------------------------------------------------------------ */
/* Logged records                                                      */
/* ------------------------------------------------------------------ */

static int mode_fits_channel(int ch, int mode)
{
	switch (ch) {
	case 1: case 2: return mode >= PH && mode <= ION;
	case 3: return mode >= DO && mode <= SOUR;
	case 4: return mode >= COND && mode <= SAL;
	default: return 0;
	}
}

static void log_add(int ch, int mode, double t, int sample)
{
	struct mode_log *l = &logs[ch][mode];
	l->rec[l->next].t = t;
	l->rec[l->next].sample = sample;
	l->next = (l->next + 1) % LOG_MAX;
	if (l->count < LOG_MAX)
		l->count++;
}

/* The meter starts with a few earlier samples on record for every mode. */
static void init_log(void)
{
	int i, ch, mode;
	for (i = 0; i < EARLIER_RECORDS; i++) {
		double t = floor(start_time) - 600.0 * (EARLIER_RECORDS - i);
		sample_no++;
		for (ch = 1; ch <= 4; ch++)
			for (mode = PH; mode < MODE_COUNT; mode++)
				if (mode_fits_channel(ch, mode))
					log_add(ch, mode, t, sample_no);
	}
}

/* ------------------------------------------------------------------ */
/* Configuration                                                       */
/* ------------------------------------------------------------------ */

static int mode_from_name(const char *name)
{
	int m;
	for (m = NONE; m < MODE_COUNT; m++)
		if (strcasecmp(name, mode_names[m]) == 0 || strcasecmp(name, setmode_names[m]) == 0)
			return m;
	if (strcasecmp(name, "ISE") == 0)
		return ION;
	return -1;
}

/* Reads a GETMODE-style list ("CH1,pH,CH3,DO") into out[1..4]; channels not
 * listed are off. Returns 0, or -1 (out unchanged) when the list is bad. */
static int parse_modes(const char *text, int out[5])
{
	char copy[256], *save = NULL, *channel, *mode;
	int result[5] = { NONE, NONE, NONE, NONE, NONE };
	snprintf(copy, sizeof copy, "%s", text);
	for (channel = strtok_r(copy, ", \t", &save); channel; channel = strtok_r(NULL, ", \t", &save)) {
		int ch, m;
		mode = strtok_r(NULL, ", \t", &save);
		if (!mode || strlen(channel) != 3 || strncasecmp(channel, "CH", 2) != 0)
			return -1;
		ch = channel[2] - '0';
		m = mode_from_name(mode);
		if (ch < 1 || ch > 4 || m < 0 || (m != NONE && !mode_fits_channel(ch, m)))
			return -1;
		result[ch] = m;
	}
	memcpy(out, result, sizeof result);
	return 0;
}

static int parse_model(const char *text)
{
	if (strcasecmp(text, "AB") == 0)
		return 0;
	if (strcasecmp(text, "XL") == 0)
		return 1;
	return -1;
}

static void apply_identity(void)
{
	if (pending_model >= 0) {
		model_xl = pending_model;
		pending_model = -1;
	}
	if (pending_serial[0]) {
		snprintf(serial, sizeof serial, "%s", pending_serial);
		serial_given = 1;
		pending_serial[0] = 0;
	}
	if (!serial_given)
		snprintf(serial, sizeof serial, "%s15012345", model_xl ? "XL" : "AB");
}

static void apply_modes(void)
{
	if (pending_modes_set) {
		memcpy(modes, pending_modes, sizeof modes);
		pending_modes_set = 0;
	}
}

/* One call into the host's callbacks. */
struct callback_call {
	data_callback data;
	const char *text;
	pnp_callback pnp;
	int arrived;
};

static void *callback_thread(void *arg)
{
	struct callback_call *call = arg;
	if (call->data)
		call->data(call->text);
	else
		call->pnp(call->arrived);
	return NULL;
}

/* Runs a callback on a short-lived thread and waits for it. A runtime that
 * adopts a native thread on its first callback (Mono) releases it when the
 * thread ends, so the meter's own long-lived thread never holds up the host
 * process at exit. */
static void run_callback(struct callback_call *call)
{
	pthread_t thread;
	if (pthread_create(&thread, NULL, callback_thread, call) == 0)
		pthread_join(thread, NULL);
}

static void set_plugged(int value)
{
	struct callback_call call = { NULL, NULL, NULL, value };
	int changed;
	pthread_mutex_lock(&lock);
	changed = plugged != value;
	plugged = value;
	if (!plugged) {
		connection_open = 0;
		inlen = 0;
		queue_count = 0;
	}
	if (changed && listening)
		call.pnp = pnp_cb;
	pthread_mutex_unlock(&lock);
	if (call.pnp)
		run_callback(&call);
}

static void apply_control_line(char *line)
{
	char *eq = strchr(line, '='), *key = line, *value, *end;
	if (!eq) {
		fprintf(stderr, "usbcomm stand-in: ignored control line \"%s\"\n", line);
		return;
	}
	*eq = 0;
	value = eq + 1;
	for (end = eq - 1; end >= key && isspace((unsigned char)*end); end--)
		*end = 0;
	while (isspace((unsigned char)*value))
		value++;

	if (strcmp(key, "MODEL") == 0 && parse_model(value) >= 0)
		pending_model = parse_model(value);
	else if (strcmp(key, "SERIAL") == 0 && value[0] && strlen(value) < sizeof pending_serial
		 && !strpbrk(value, ",>"))
		snprintf(pending_serial, sizeof pending_serial, "%s", value);
	else if (strcmp(key, "MODES") == 0 && parse_modes(value, pending_modes) == 0)
		pending_modes_set = 1;
	else if (strcmp(key, "PLUGGED") == 0 && (strcmp(value, "0") == 0 || strcmp(value, "1") == 0))
		set_plugged(value[0] == '1');
	else
		fprintf(stderr, "usbcomm stand-in: ignored control line \"%s=%s\"\n", key, value);
}

/* Applies the control file when it has changed since it was last read; at start (apply 0)
 * it is only read, so the environment sets the meter up. */
static void check_control(int apply)
{
	char text[sizeof control_text];
	char *line, *save = NULL;
	struct stat st;
	size_t n = 0;
	FILE *f;

	memset(&st, 0, sizeof st);
	if (stat(control_path, &st) == 0 && (f = fopen(control_path, "r")) != NULL) {
		n = fread(text, 1, sizeof text - 1, f);
		fclose(f);
	}
	text[n] = 0;
	if (strcmp(text, control_text) == 0 && st.st_mtim.tv_sec == control_mtime.tv_sec
	    && st.st_mtim.tv_nsec == control_mtime.tv_nsec)
		return;
	memcpy(control_text, text, n + 1);
	control_mtime = st.st_mtim;
	if (!apply)
		return;

	for (line = strtok_r(text, "\r\n", &save); line; line = strtok_r(NULL, "\r\n", &save)) {
		while (isspace((unsigned char)*line))
			line++;
		if (*line && *line != '#')
			apply_control_line(line);
	}
}

static void read_environment(void)
{
	const char *model = getenv("METER_MODEL");
	const char *serial_env = getenv("METER_SERIAL");
	const char *modes_env = getenv("METER_MODES");
	const char *control = getenv("METER_CONTROL");

	if (model && *model) {
		if (parse_model(model) >= 0)
			model_xl = parse_model(model);
		else
			fprintf(stderr, "usbcomm stand-in: METER_MODEL \"%s\" ignored\n", model);
	}
	if (serial_env && *serial_env) {
		snprintf(serial, sizeof serial, "%s", serial_env);
		serial_given = 1;
	}
	apply_identity();

	memcpy(modes, start_modes, sizeof modes);
	if (modes_env && *modes_env && parse_modes(modes_env, modes) != 0)
		fprintf(stderr, "usbcomm stand-in: METER_MODES \"%s\" ignored\n", modes_env);

	snprintf(control_path, sizeof control_path, "%s",
		 control && *control ? control : "/tmp/norritro-meter.ctl");
	check_control(0);
}

/* ------------------------------------------------------------------ */
/* Commands                                                            */
/* ------------------------------------------------------------------ */

static double now(void)
{
	struct timeval tv;
	gettimeofday(&tv, NULL);
	return tv.tv_sec + tv.tv_usec / 1e6;
}

static void cmd_system(struct reply *r)
{
	apply_identity();
	/* The AB model text names its measurement groups after the model word; the
	 * report pages offer the AB log and calibration modes from them. */
	tok(r, COMPANY " %s%s", model_name(), model_xl ? "" : " PH/MV/ION/CONDUCTIVITY");
	tok(r, "%s", serial);
	tok(r, "%s", revision());
	tok_date_time(r, now());
	end_line(r);
}

static void cmd_getmode(struct reply *r)
{
	int ch;
	apply_modes();
	for (ch = 1; ch <= 4; ch++)
		if (modes[ch] != NONE) {
			tok(r, "CH%d", ch);
			tok(r, "%s", mode_names[modes[ch]]);
		}
	if (!r->line_start)
		end_line(r);
}

/* Takes a measurement on every active channel, logs it and sends it. */
static void cmd_getmeas(struct reply *r)
{
	double t = now();
	int ch, active = 0;

	for (ch = 1; ch <= 4; ch++)
		active += modes[ch] != NONE;
	if (active)
		sample_no++;
	tok_header(r, t, model_xl);
	for (ch = 1; ch <= 4; ch++)
		if (modes[ch] != NONE) {
			tok_block(r, ch, modes[ch], t, sample_no, 1);
			log_add(ch, modes[ch], t, sample_no);
		}
	end_line(r);
}

/* Reads "CHn <mode>" as GETLOG and GETCAL take it. Returns 0 or -1. */
static int parse_channel_mode(char **args, int nargs, int *ch, int *mode)
{
	int m;
	if (nargs != 2 || strlen(args[0]) != 3 || strncmp(args[0], "CH", 2) != 0)
		return -1;
	*ch = args[0][2] - '0';
	for (m = PH; m < MODE_COUNT; m++)
		if (strcmp(args[1], mode_names[m]) == 0 && mode_fits_channel(*ch, m)) {
			*mode = m;
			return 0;
		}
	return -1;
}

static void cmd_getlog(struct reply *r, int ch, int mode)
{
	const struct mode_log *l = &logs[ch][mode];
	int first = l->count < LOG_MAX ? 0 : l->next;
	int i;
	for (i = 0; i < l->count; i++) {
		const struct log_record *rec = &l->rec[(first + i) % LOG_MAX];
		tok_header(r, rec->t, model_xl || (mode >= DO && mode <= SOUR));
		tok_block(r, ch, mode, rec->t, rec->sample, 0);
		end_line(r);
	}
}

/* AB calibration record (meter-protocol.md section 7). */
static void cal_ab(struct reply *r, int ch, int mode, double t)
{
	const struct probe_cal *pc = &probe_cal[ch <= 2 ? ch : 0];
	double std[2];
	int i, n;

	tok_header(r, t, 0);
	switch (mode) {
	case PH:
		tok(r, "1");                       /* buffer group */
		tok(r, "%.1f", pc->ph_offset);
		tok(r, "mV");
		tok_temperature(r, ch, t);
		tok(r, "3");
		for (i = 0; i < 3; i++) {
			tok(r, "%.2f", ph_buffers[i]);
			tok(r, "pH");
		}
		for (i = 0; i < 2; i++) {
			tok(r, "%.1f", pc->ph_slope[i]);
			tok(r, "%%");
		}
		break;
	case MV: {
		double mv = round(mv_value(ch, t) * 10.0) / 10.0;
		tok(r, "%.1f", pc->mv_offset);
		tok(r, "mV");
		tok(r, "%.1f", mv);
		tok(r, "mV");
		tok(r, "%.1f", mv - pc->mv_offset);
		tok(r, "mV");
		break;
	}
	case ION:
		tok(r, "3");
		for (i = 0; i < 3; i++)
			tok_value(r, ion_standards[i]);
		for (i = 0; i < 2; i++) {
			tok(r, "%.1f", pc->ion_slope[i]);
			tok(r, "mV/dec");
		}
		break;
	case COND: case RES: case TDS: case SAL:
		n = cond_standards(mode, std);
		tok(r, "%.3f", cell_constant(mode));
		tok(r, "/cm");
		tok(r, "%d", n);
		for (i = 0; i < n; i++) {
			tok(r, "%d", i + 1);
			tok_cond(r, std[i], "/cm");
			tok(r, "%.3f", cond_factor(mode, i));
		}
		break;
	default:
		break;                             /* DO family: header only */
	}
	end_line(r);
}

/* XL calibration record; mV and the BOD/OUR/SOUR modes have no record. */
static void cal_xl(struct reply *r, int ch, int mode, double t)
{
	const struct probe_cal *pc = &probe_cal[ch <= 2 ? ch : 0];
	double temp = temperature(ch, t);
	double std[2];
	int i, n;

	if (mode == MV || mode == BOD || mode == OUR || mode == SOUR)
		return;
	n = mode == PH || mode == ION ? 3 : mode == DO ? 2 : cond_standards(mode, std);

	tok(r, COMPANY);
	tok(r, "%s", serial);
	tok(r, "%s", model_name());
	tok_date_time(r, t);
	tok(r, "CH%d", ch);
	tok(r, USER_ID);
	tok(r, "CAL%03d", (ch - 1) * MODE_COUNT + mode);
	tok(r, "1");                               /* buffer group */
	tok(r, "%d", n);
	for (i = 0; i < n; i++) {
		switch (mode) {
		case PH:
			tok(r, "%d", i + 1);
			tok(r, "%.1f", pc->ph_slope[i < 2 ? i : 1]);
			tok(r, "%%");
			tok(r, "%d", i + 1);
			tok(r, "%.2f", ph_buffers[i]);
			tok(r, "%.2f", ph_buffers[i] + 0.01 * (i - 1));
			break;
		case ION:
			tok(r, "%d", i + 1);
			tok(r, "%.1f", pc->ion_slope[i < 2 ? i : 1]);
			tok(r, "mV/dec");
			tok(r, "%d", i + 1);
			tok_value(r, ion_standards[i]);
			tok(r, "%.1f", ion_mv(ch, ion_standards[i]));
			break;
		case DO:
			tok(r, "%d", i + 1);
			if (i == 0) {                  /* zero point: flag 1, then the reading */
				tok(r, "0.0");
				tok(r, "mg/L");
				tok(r, "1");
				tok(r, "0.02");
			} else {                       /* span point: flag 0, then the factor */
				tok(r, "%.2f", oxygen_value(DO, t));
				tok(r, "mg/L");
				tok(r, "0");
				tok(r, "1.01");
			}
			break;
		default:
			tok(r, "%d", i + 1);
			tok_cond(r, std[i], "/cm");
			tok(r, "%.3f", cond_factor(mode, i));
			break;
		}
		tok(r, "%.1f", temp);
		tok(r, "C");
	}
	end_line(r);
}

static void cmd_getcal(struct reply *r, int ch, int mode)
{
	double t = calibration_time(ch, mode);
	if (model_xl)
		cal_xl(r, ch, mode, t);
	else
		cal_ab(r, ch, mode, t);
}

/* SETCHNL <count> CHa CHb ...: the listed channels get their default mode, the others none. */
static int cmd_setchnl(char **args, int nargs)
{
	int list[5] = { NONE, NONE, NONE, NONE, NONE };
	int i, count;
	if (nargs < 1)
		return -1;
	count = atoi(args[0]);
	if (count != nargs - 1 || count > 4)
		return -1;
	for (i = 1; i < nargs; i++) {
		int ch = strlen(args[i]) == 3 && strncmp(args[i], "CH", 2) == 0 ? args[i][2] - '0' : -1;
		/* CH0 fills an unused slot of the library's four-entry channel list. */
		if (ch < 0 || ch > 4)
			return -1;
		list[ch] = default_modes[ch];
	}
	apply_modes();
	memcpy(modes, list, sizeof modes);
	return 0;
}

/* SETMODE <MODE> <n> */
static int cmd_setmode(char **args, int nargs)
{
	int m, ch;
	if (nargs != 2 || strlen(args[1]) != 1)
		return -1;
	ch = args[1][0] - '0';
	for (m = PH; m < MODE_COUNT; m++)
		if (strcmp(args[0], setmode_names[m]) == 0 && mode_fits_channel(ch, m)) {
			apply_modes();
			modes[ch] = m;
			return 0;
		}
	return -1;
}

/* Builds the whole reply to one command line. */
static void answer(char *command, struct reply *r)
{
	char *args[8], *save = NULL, *word;
	int nargs = 0, ok = 1, ch = 0, mode = 0;
	char *name = strtok_r(command, " ", &save);

	while ((word = strtok_r(NULL, " ", &save)) != NULL && nargs < 8)
		args[nargs++] = word;
	if (word)
		ok = 0;

	if (!ok || !name)
		ok = 0;
	else if (strcmp(name, "SYSTEM") == 0 && nargs == 0)
		cmd_system(r);
	else if (strcmp(name, "GETMODE") == 0 && nargs == 0)
		cmd_getmode(r);
	else if (strcmp(name, "GETMEAS") == 0 && nargs == 0)
		cmd_getmeas(r);
	else if (strcmp(name, "SETPRINTMODE") == 0 && nargs == 1 && strcmp(args[0], "CSV") == 0)
		;                                  /* replies are always CSV */
	else if (strcmp(name, "SETREMOTE") == 0 && nargs == 1 && strcmp(args[0], "ON") == 0)
		;                                  /* accepted; the link works from the start */
	else if (strcmp(name, "GETLOG") == 0 && parse_channel_mode(args, nargs, &ch, &mode) == 0)
		cmd_getlog(r, ch, mode);
	else if (strcmp(name, "GETCAL") == 0 && parse_channel_mode(args, nargs, &ch, &mode) == 0)
		cmd_getcal(r, ch, mode);
	else if (strcmp(name, "SETCHNL") == 0)
		ok = cmd_setchnl(args, nargs) == 0;
	else if (strcmp(name, "SETMODE") == 0)
		ok = cmd_setmode(args, nargs) == 0;
	else
		ok = 0;

	if (!ok) {
		r->len = 0;
		r->line_start = 1;
		append(r, "Invalid Command\r");
	}
	append(r, ">");
}

/* ------------------------------------------------------------------ */
/* Worker thread and exported functions                                */
/* ------------------------------------------------------------------ */

static void *worker(void *unused)
{
	locale_t c_locale = newlocale(LC_ALL_MASK, "C", (locale_t)0);
	struct reply r = { NULL, 0, 0, 1 };
	char command[CMD_MAX];
	(void)unused;

	/* Numbers must use '.' whatever locale the host program set. */
	if (c_locale)
		uselocale(c_locale);

	for (;;) {
		int have = 0, deliver;
		struct callback_call call = { NULL, NULL, NULL, 0 };
		struct timespec until;

		pthread_mutex_lock(&lock);
		if (queue_count == 0) {
			clock_gettime(CLOCK_MONOTONIC, &until);
			until.tv_nsec += 250 * 1000000L;
			if (until.tv_nsec >= 1000000000L) {
				until.tv_sec++;
				until.tv_nsec -= 1000000000L;
			}
			pthread_cond_timedwait(&wake, &lock, &until);
		}
		if (queue_count > 0) {
			memcpy(command, queue[queue_head], CMD_MAX);
			queue_head = (queue_head + 1) % QUEUE_LEN;
			queue_count--;
			have = 1;
		}
		pthread_mutex_unlock(&lock);

		check_control(1);
		if (!have)
			continue;

		/* Unplugged or closed since the command came: it is lost. */
		pthread_mutex_lock(&lock);
		deliver = plugged && connection_open;
		call.data = data_cb;
		pthread_mutex_unlock(&lock);
		if (!deliver || !call.data)
			continue;

		r.len = 0;
		r.line_start = 1;
		answer(command, &r);
		call.text = r.text;
		if (call.text)
			run_callback(&call);
	}
	return NULL;
}

static void init(void)
{
	pthread_condattr_t attr;
	pthread_t thread;

	pthread_condattr_init(&attr);
	pthread_condattr_setclock(&attr, CLOCK_MONOTONIC);
	pthread_cond_init(&wake, &attr);
	pthread_condattr_destroy(&attr);

	start_time = now();
	read_environment();
	init_calibration();
	init_log();

	if (pthread_create(&thread, NULL, worker, NULL) == 0)
		pthread_detach(thread);
	else
		fprintf(stderr, "usbcomm stand-in: cannot start the meter thread\n");
}

void RegisterCallbacks(pnp_callback pnp, data_callback data)
{
	pthread_once(&once, init);
	pthread_mutex_lock(&lock);
	pnp_cb = pnp;
	data_cb = data;
	pthread_mutex_unlock(&lock);
}

/* Plug and unplug notifications go to the pnp callback while listening. */
void StartAGSUsbListener(void)
{
	pthread_once(&once, init);
	pthread_mutex_lock(&lock);
	listening = 1;
	pthread_mutex_unlock(&lock);
}

void StopAGSUsbListener(void)
{
	pthread_mutex_lock(&lock);
	listening = 0;
	pthread_mutex_unlock(&lock);
}

int OpenConnection(void)
{
	int result;
	pthread_once(&once, init);
	pthread_mutex_lock(&lock);
	if (plugged)
		connection_open = 1;
	inlen = 0;
	result = connection_open;
	pthread_mutex_unlock(&lock);
	return result;
}

int CloseConnection(void)
{
	pthread_mutex_lock(&lock);
	connection_open = 0;
	inlen = 0;
	queue_count = 0;
	pthread_mutex_unlock(&lock);
	return 1;
}

int IsOpen(void)
{
	int result;
	pthread_mutex_lock(&lock);
	result = plugged && connection_open;
	pthread_mutex_unlock(&lock);
	return result;
}

/* Takes command bytes; each command ends at "\r" and is queued for the
 * worker, which answers it through the data callback. */
int AGSDataOut(const unsigned char *buf, int length)
{
	int i, accepted;
	pthread_once(&once, init);
	if (!buf || length <= 0)
		return 0;
	pthread_mutex_lock(&lock);
	accepted = plugged && connection_open;
	for (i = 0; accepted && i < length; i++) {
		if (buf[i] == '\r' || buf[i] == '\n') {
			if (inlen > 0 && queue_count < QUEUE_LEN) {
				char *slot = queue[(queue_head + queue_count) % QUEUE_LEN];
				memcpy(slot, inbuf, inlen);
				slot[inlen] = 0;
				queue_count++;
				pthread_cond_signal(&wake);
			}
			inlen = 0;
		} else if (inlen < CMD_MAX - 1) {
			inbuf[inlen++] = (char)buf[i];
		}
	}
	pthread_mutex_unlock(&lock);
	return accepted;
}
