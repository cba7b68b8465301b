/* Stand-in for winmm.dll's mciSendString: an MCI sound device without speakers or microphone. Each alias
   keeps its state (open file or new recording, format, length, position, mode, speed, volume); playing and
   recording run in real time, a recording is silence of the recorded length, and save writes it as PCM .wav. */
#define _GNU_SOURCE
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <time.h>
#include <pthread.h>
#include "native.h"

#define MCIERR_INVALID_DEVICE_NAME 263
#define MCIERR_UNRECOGNIZED_KEYWORD 259
#define MCIERR_UNRECOGNIZED_COMMAND 261
#define MCIERR_DEVICE_OPEN 265
#define MCIERR_MISSING_PARAMETER 273
#define MCIERR_UNSUPPORTED_FUNCTION 274
#define MCIERR_FILE_NOT_FOUND 275
#define MCIERR_OUTOFRANGE 282
#define MCIERR_FILE_NOT_SAVED 286
#define MCIERR_DUPLICATE_ALIAS 289

#define DEVICES 32
#define TOKENS 32

enum mode { STOPPED, PLAYING, RECORDING, PAUSED_PLAYING, PAUSED_RECORDING };

struct device {
	int used;
	char alias[256];
	char file[4096];        /* the opened file; empty for "open new" */
	int channels, bits, rate;
	double length;          /* milliseconds */
	double position;
	enum mode mode;
	double since;           /* when playing or recording (re)started */
	double from;            /* position then */
	double to;              /* where playing stops */
	double recorded_before; /* length when recording started */
	int speed;              /* 1000 is normal speed */
	int volume;
	int changed;            /* recorded since opened */
};

static struct device devices[DEVICES];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static double now(void)
{
	struct timespec t;
	clock_gettime(CLOCK_MONOTONIC, &t);
	return t.tv_sec * 1000.0 + t.tv_nsec / 1e6;
}

/* Brings position, length and mode up to now. */
static void update(struct device *d)
{
	double elapsed = now() - d->since;
	if (d->mode == PLAYING) {
		d->position = d->from + elapsed * d->speed / 1000.0;
		if (d->position >= d->to) {
			d->position = d->to;
			d->mode = STOPPED;
		}
	} else if (d->mode == RECORDING) {
		d->position = d->from + elapsed;
		d->length = d->recorded_before + elapsed;
	}
}

static struct device *find(const char *alias)
{
	int i;
	for (i = 0; i < DEVICES; i++)
		if (devices[i].used && strcasecmp(devices[i].alias, alias) == 0)
			return &devices[i];
	return NULL;
}

static int tokenize(char *s, char **tokens)
{
	int n = 0;
	while (*s && n < TOKENS) {
		while (*s == ' ' || *s == '\t')
			s++;
		if (!*s)
			break;
		if (*s == '"') {
			tokens[n++] = ++s;
			while (*s && *s != '"')
				s++;
		} else {
			tokens[n++] = s;
			while (*s && *s != ' ' && *s != '\t')
				s++;
		}
		if (*s)
			*s++ = 0;
	}
	return n;
}

static int has(char **t, int n, const char *word)
{
	int i;
	for (i = 2; i < n; i++)
		if (strcasecmp(t[i], word) == 0)
			return i;
	return 0;
}

static unsigned int u32(const unsigned char *p) { return p[0] | p[1] << 8 | p[2] << 16 | (unsigned int)p[3] << 24; }
static unsigned int u16(const unsigned char *p) { return p[0] | p[1] << 8; }

/* Reads the format and length of a RIFF WAVE file; returns 0 if it is not one. */
static int read_wav(FILE *f, struct device *d)
{
	unsigned char h[12], c[8], fmt[16];
	unsigned int byterate = 0;
	if (fread(h, 1, 12, f) != 12 || memcmp(h, "RIFF", 4) || memcmp(h + 8, "WAVE", 4))
		return 0;
	while (fread(c, 1, 8, f) == 8) {
		unsigned int size = u32(c + 4);
		if (!memcmp(c, "fmt ", 4) && size >= 16) {
			if (fread(fmt, 1, 16, f) != 16)
				return 0;
			d->channels = u16(fmt + 2);
			d->rate = u32(fmt + 4);
			byterate = u32(fmt + 8);
			d->bits = u16(fmt + 14);
			fseek(f, size - 16 + (size & 1), SEEK_CUR);
		} else if (!memcmp(c, "data", 4)) {
			d->length = byterate ? size * 1000.0 / byterate : 0;
			return 1;
		} else {
			fseek(f, size + (size & 1), SEEK_CUR);
		}
	}
	return byterate != 0;
}

/* Sums the frames of an MPEG audio file (MP3 and its relatives); returns 0 if none is found. */
static int read_mpeg(FILE *f, struct device *d)
{
	static const int rates[4][3] = { { 11025, 12000, 8000 }, { 0, 0, 0 }, { 22050, 24000, 16000 }, { 44100, 48000, 32000 } };
	static const int kbps[2][3][16] = {
		{ { 0, 32, 64, 96, 128, 160, 192, 224, 256, 288, 320, 352, 384, 416, 448, 0 },
		  { 0, 32, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320, 384, 0 },
		  { 0, 32, 40, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320, 0 } },
		{ { 0, 32, 48, 56, 64, 80, 96, 112, 128, 144, 160, 176, 192, 224, 256, 0 },
		  { 0, 8, 16, 24, 32, 40, 48, 56, 64, 80, 96, 112, 128, 144, 160, 0 },
		  { 0, 8, 16, 24, 32, 40, 48, 56, 64, 80, 96, 112, 128, 144, 160, 0 } } };
	unsigned char h[10];
	long pos = 0;
	double ms = 0;
	int frames = 0;
	if (fread(h, 1, 10, f) == 10 && !memcmp(h, "ID3", 3))
		pos = 10 + ((h[6] & 0x7f) << 21 | (h[7] & 0x7f) << 14 | (h[8] & 0x7f) << 7 | (h[9] & 0x7f));
	for (;;) {
		int version, layer, rate, bitrate, padding, samples, size;
		if (fseek(f, pos, SEEK_SET) || fread(h, 1, 4, f) != 4)
			break;
		version = (h[1] >> 3) & 3;
		layer = 3 - ((h[1] >> 1) & 3);
		if (h[0] != 0xff || (h[1] & 0xe0) != 0xe0 || version == 1 || layer == 3) {
			if (frames)
				break;
			pos++;
			if (pos > 65536)
				break;
			continue;
		}
		bitrate = kbps[version == 3 ? 0 : 1][layer][h[2] >> 4] * 1000;
		rate = rates[version][(h[2] >> 2) & 3];
		padding = (h[2] >> 1) & 1;
		if (!bitrate || !rate) {
			if (frames)
				break;
			pos++;
			continue;
		}
		samples = layer == 0 ? 384 : (layer == 2 && version != 3) ? 576 : 1152;
		size = layer == 0 ? (12 * bitrate / rate + padding) * 4 : samples / 8 * bitrate / rate + padding;
		if (!frames) {
			d->rate = rate;
			d->channels = (h[3] >> 6) == 3 ? 1 : 2;
			d->bits = 16;
		}
		frames++;
		ms += samples * 1000.0 / rate;
		pos += size;
	}
	d->length = ms;
	return frames > 0;
}

static int open_device(char **t, int n)
{
	struct device *d = NULL;
	const char *alias;
	int i, a = has(t, n, "alias");
	if (n < 2)
		return MCIERR_MISSING_PARAMETER;
	alias = a && a + 1 < n ? t[a + 1] : t[1];
	if (find(alias))
		return a ? MCIERR_DUPLICATE_ALIAS : MCIERR_DEVICE_OPEN;
	for (i = 0; i < DEVICES && !d; i++)
		if (!devices[i].used)
			d = &devices[i];
	if (!d)
		return MCIERR_UNSUPPORTED_FUNCTION;
	memset(d, 0, sizeof *d);
	/* A new waveaudio device records 8-bit mono at 11025 Hz until set otherwise. */
	d->channels = 1;
	d->bits = 8;
	d->rate = 11025;
	d->speed = 1000;
	d->volume = 1000;
	if (strcasecmp(t[1], "new") != 0) {
		FILE *f = fopen(t[1], "rb");
		if (!f)
			return MCIERR_FILE_NOT_FOUND;
		if (!read_wav(f, d)) {
			rewind(f);
			read_mpeg(f, d);
		}
		fclose(f);
		snprintf(d->file, sizeof d->file, "%s", t[1]);
	}
	snprintf(d->alias, sizeof d->alias, "%s", alias);
	d->used = 1;
	return 0;
}

static int number(char **t, int n, const char *word, double *value)
{
	int i = has(t, n, word);
	if (i && i + 1 < n) {
		*value = atof(t[i + 1]);
		return 1;
	}
	return 0;
}

static int play(struct device *d, char **t, int n, int record)
{
	double from = d->position, to = d->length;
	if (number(t, n, "from", &from) && (from < 0 || (!record && from > d->length)))
		return MCIERR_OUTOFRANGE;
	if (!record && number(t, n, "to", &to) && (to < from || to > d->length))
		return MCIERR_OUTOFRANGE;
	if (!record && !has(t, n, "from") && from >= d->length)
		from = 0;
	d->from = d->position = from;
	d->to = to;
	d->since = now();
	if (record) {
		d->recorded_before = d->length;
		d->changed = 1;
	}
	d->mode = record ? RECORDING : PLAYING;
	if (!record && has(t, n, "wait") && d->speed > 0) {
		double wait = (to - from) * 1000.0 / d->speed;
		struct timespec ts = { (time_t)(wait / 1000), (long)((wait - (long)(wait / 1000) * 1000) * 1e6) };
		pthread_mutex_unlock(&lock);
		nanosleep(&ts, NULL);
		pthread_mutex_lock(&lock);
		update(d);
	}
	return 0;
}

static void put_u32(FILE *f, unsigned int v) { fputc(v & 255, f); fputc(v >> 8 & 255, f); fputc(v >> 16 & 255, f); fputc(v >> 24, f); }
static void put_u16(FILE *f, unsigned int v) { fputc(v & 255, f); fputc(v >> 8 & 255, f); }

/* A device opened on a file saves that file's content; a new device saves its recording: silence. */
static int save(struct device *d, const char *path)
{
	FILE *out;
	if (d->file[0] && !d->changed) {
		char buf[65536];
		size_t got;
		FILE *in = fopen(d->file, "rb");
		if (!in)
			return MCIERR_FILE_NOT_FOUND;
		out = fopen(path, "wb");
		if (!out) {
			fclose(in);
			return MCIERR_FILE_NOT_SAVED;
		}
		while ((got = fread(buf, 1, sizeof buf, in)) > 0)
			fwrite(buf, 1, got, out);
		fclose(in);
	} else {
		unsigned int align = d->channels * d->bits / 8;
		unsigned int frames = (unsigned int)(d->length * d->rate / 1000.0 + 0.5);
		unsigned int size = frames * align, i;
		unsigned char silence = d->bits == 8 ? 0x80 : 0;
		out = fopen(path, "wb");
		if (!out)
			return MCIERR_FILE_NOT_SAVED;
		fwrite("RIFF", 1, 4, out);
		put_u32(out, 36 + size);
		fwrite("WAVEfmt ", 1, 8, out);
		put_u32(out, 16);
		put_u16(out, 1);
		put_u16(out, d->channels);
		put_u32(out, d->rate);
		put_u32(out, d->rate * align);
		put_u16(out, align);
		put_u16(out, d->bits);
		fwrite("data", 1, 4, out);
		put_u32(out, size);
		for (i = 0; i < size; i++)
			fputc(silence, out);
	}
	return fclose(out) == 0 ? 0 : MCIERR_FILE_NOT_SAVED;
}

static int status(struct device *d, char **t, int n, char *ret, int size)
{
	static const char *modes[] = { "stopped", "playing", "recording", "paused", "paused" };
	char buf[64];
	const char *item = n > 2 ? t[2] : "";
	if (!strcasecmp(item, "length"))
		snprintf(buf, sizeof buf, "%.0f", d->length);
	else if (!strcasecmp(item, "position"))
		snprintf(buf, sizeof buf, "%.0f", d->position);
	else if (!strcasecmp(item, "mode"))
		snprintf(buf, sizeof buf, "%s", modes[d->mode]);
	else if (!strcasecmp(item, "speed"))
		snprintf(buf, sizeof buf, "%d", d->speed);
	else if (!strcasecmp(item, "volume"))
		snprintf(buf, sizeof buf, "%d", d->volume);
	else if (!strcasecmp(item, "ready"))
		snprintf(buf, sizeof buf, "true");
	else if (!strcasecmp(item, "channels"))
		snprintf(buf, sizeof buf, "%d", d->channels);
	else if (!strcasecmp(item, "bitspersample"))
		snprintf(buf, sizeof buf, "%d", d->bits);
	else if (!strcasecmp(item, "samplespersec"))
		snprintf(buf, sizeof buf, "%d", d->rate);
	else if (!strcasecmp(item, "time") && n > 3 && !strcasecmp(t[3], "format"))
		snprintf(buf, sizeof buf, "milliseconds");
	else
		return MCIERR_UNRECOGNIZED_KEYWORD;
	if (ret && size > 0)
		snprintf(ret, size, "%s", buf);
	return 0;
}

static int set(struct device *d, char **t, int n)
{
	double v;
	if (number(t, n, "speed", &v))
		d->speed = (int)v;
	if (number(t, n, "channels", &v))
		d->channels = (int)v;
	if (number(t, n, "bitspersample", &v))
		d->bits = (int)v;
	if (number(t, n, "samplespersec", &v))
		d->rate = (int)v;
	if (d->channels < 1 || d->bits < 8 || d->bits % 8 || d->rate < 1)
		return MCIERR_OUTOFRANGE;
	return 0;
}

static int command(char **t, int n, char *ret, int size)
{
	struct device *d;
	const char *verb = t[0];
	if (!strcasecmp(verb, "open"))
		return open_device(t, n);
	if (n < 2)
		return MCIERR_MISSING_PARAMETER;
	if (!strcasecmp(verb, "close") && !strcasecmp(t[1], "all")) {
		memset(devices, 0, sizeof devices);
		return 0;
	}
	d = find(t[1]);
	if (!d)
		return MCIERR_INVALID_DEVICE_NAME;
	update(d);
	if (!strcasecmp(verb, "close")) {
		d->used = 0;
	} else if (!strcasecmp(verb, "play")) {
		return play(d, t, n, 0);
	} else if (!strcasecmp(verb, "record")) {
		return play(d, t, n, 1);
	} else if (!strcasecmp(verb, "stop")) {
		d->mode = STOPPED;
	} else if (!strcasecmp(verb, "pause")) {
		if (d->mode == PLAYING || d->mode == RECORDING)
			d->mode = d->mode == PLAYING ? PAUSED_PLAYING : PAUSED_RECORDING;
	} else if (!strcasecmp(verb, "resume")) {
		if (d->mode == PAUSED_PLAYING || d->mode == PAUSED_RECORDING) {
			d->mode = d->mode == PAUSED_PLAYING ? PLAYING : RECORDING;
			d->from = d->position;
			d->recorded_before = d->length;
			d->since = now();
		}
	} else if (!strcasecmp(verb, "seek")) {
		int i = has(t, n, "to");
		if (!i || i + 1 >= n)
			return MCIERR_MISSING_PARAMETER;
		d->mode = STOPPED;
		if (!strcasecmp(t[i + 1], "start"))
			d->position = 0;
		else if (!strcasecmp(t[i + 1], "end"))
			d->position = d->length;
		else if (atof(t[i + 1]) < 0 || atof(t[i + 1]) > d->length)
			return MCIERR_OUTOFRANGE;
		else
			d->position = atof(t[i + 1]);
	} else if (!strcasecmp(verb, "status")) {
		return status(d, t, n, ret, size);
	} else if (!strcasecmp(verb, "set")) {
		return set(d, t, n);
	} else if (!strcasecmp(verb, "setaudio")) {
		double v;
		if (number(t, n, "to", &v))
			d->volume = (int)v;
	} else if (!strcasecmp(verb, "cue")) {
		/* Ready to play or record: nothing to prepare. */
	} else if (!strcasecmp(verb, "save")) {
		if (n < 3)
			return MCIERR_MISSING_PARAMETER;
		return save(d, t[2]);
	} else {
		return MCIERR_UNRECOGNIZED_COMMAND;
	}
	return 0;
}

/* Declared by the callers as long mciSendString(string, StringBuilder, int, int): 0 or an MCI error. */
int64_t mciSendString(const char *lpszCommand, char *lpszReturnString, int cchReturn, int hwndCallback)
{
	char *copy, *tokens[TOKENS];
	int n, result;
	(void)hwndCallback;
	if (lpszReturnString && cchReturn > 0)
		lpszReturnString[0] = 0;
	if (!lpszCommand)
		return MCIERR_MISSING_PARAMETER;
	copy = strdup(lpszCommand);
	n = tokenize(copy, tokens);
	pthread_mutex_lock(&lock);
	result = n ? command(tokens, n, lpszReturnString, cchReturn) : MCIERR_UNRECOGNIZED_COMMAND;
	pthread_mutex_unlock(&lock);
	free(copy);
	return result;
}
