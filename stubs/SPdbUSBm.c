/*
 * Stand-in for the spectrometer driver library SPdbUSBm.dll, which needs the USB devices
 * themselves and can't be had here. Built as libSPdbUSBm.so beside the program when not on
 * Windows; Mono resolves "SPdbUSBm.dll" to it.
 *
 * The attached devices come from the setting SPDBUSBM_DEVICES: MODEL:SERIAL entries separated
 * by commas, with ":old" after an older device. A frame is a dark level, a few peaks whose
 * height grows with the integration time, and a little noise.
 */
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define MAX_CHANNELS 16
#define MAX_PIXELS 3680
#define MAX_ORDER 9
#define SP_OK 1
#define SP_ERROR -1
#define SP_NO_TRIGGER 99
#define DARK_LEVEL 1500

typedef struct {
    char model[100], serial[100];
    int is_new;
    int total, first;            /* readout length and first real pixel, from the CCD type */
    int int_time;                /* ms */
    int ext_edge, triggered;     /* external edge mode: a read answers 99 before each frame */
    int offset, baseline, has_dark, out_pin;
    int dark[MAX_PIXELS];
} channel;

static channel channels[MAX_CHANNELS];
static int attached_count, setup_done;

/* The readout layout of each CCD type: pixels in all, and dummies before the real ones. */
static const int layout_total[] = {2080, 3680, 1056, 512, 2080};
static const int layout_first[] = {32, 32, 10, 0, 10};

/* Where the peaks stand (fraction of the real pixels), their width, and counts per ms. */
static const double peak_at[] = {0.25, 0.5, 0.75};
static const double peak_width[] = {0.01, 0.015, 0.02};
static const double peak_gain[] = {400.0, 250.0, 120.0};

/* The factory wavelength (nm) of real pixel p, counted from 1. */
static const double factory_wl[] = {190.0, 0.36, -1.2e-5};

static channel *attached(short ch)
{
    return (setup_done && ch >= 0 && ch < attached_count) ? &channels[ch] : NULL;
}

static channel *ready(short ch)
{
    channel *d = attached(ch);
    return (d && d->total > 0) ? d : NULL;
}

short spTestAllChannels(short option)
{
    const char *setting = getenv("SPDBUSBM_DEVICES");
    char list[2048], *entry, *rest, *serial, *age;

    memset(channels, 0, sizeof channels);
    attached_count = setup_done = 0;
    if (!setting)
        return 0;
    snprintf(list, sizeof list, "%s", setting);
    for (entry = strtok_r(list, ",", &rest); entry && attached_count < MAX_CHANNELS;
         entry = strtok_r(NULL, ",", &rest)) {
        channel *d = &channels[attached_count++];
        serial = strchr(entry, ':');
        if (serial)
            *serial++ = 0;
        age = serial ? strchr(serial, ':') : NULL;
        if (age)
            *age++ = 0;
        snprintf(d->model, sizeof d->model, "%s", entry);
        snprintf(d->serial, sizeof d->serial, "%s", serial ? serial : "");
        d->is_new = !(age && strcmp(age, "old") == 0);
    }
    return (short)attached_count;
}

short spSetupAllChannels(void)
{
    setup_done = attached_count > 0;
    return setup_done ? SP_OK : SP_ERROR;
}

short spDevInfo(char *model, char *serial, short ch)
{
    channel *d = attached(ch);
    if (!d)
        return SP_ERROR;
    strcpy(model, d->model);
    strcpy(serial, d->serial);
    return SP_OK;
}

short spInitGivenChannel(short ccd_type, short ch)
{
    channel *d = attached(ch);
    if (!d || ccd_type < 0 || ccd_type > 4)
        return SP_ERROR;
    d->total = layout_total[ccd_type];
    d->first = layout_first[ccd_type];
    return SP_OK;
}

short spSetTEC(long long on, short ch) { return attached(ch) ? SP_OK : SP_ERROR; }

short spSelectCF(long long on, short ch) { return attached(ch) ? SP_OK : SP_ERROR; }

short spGetDevIsNew(short ch)
{
    channel *d = attached(ch);
    return d ? (short)d->is_new : SP_ERROR;
}

static short set_int_time(int ms, short ch)
{
    channel *d = attached(ch);
    if (!d || ms < 0)
        return SP_ERROR;
    d->int_time = ms;
    return SP_OK;
}

short spSetIntEx(int ms, short ch) { return set_int_time(ms, ch); }

short spSetDblIntEx(int ms, short ch) { return set_int_time(ms, ch); }

short spSetIntMode(short mode, int ms, short ch)
{
    if (set_int_time(ms, ch) != SP_OK)
        return SP_ERROR;
    channels[ch].ext_edge = 0;
    return SP_OK;
}

short spSetTrgEx(short mode, short ch)
{
    channel *d = attached(ch);
    if (!d)
        return SP_ERROR;
    d->ext_edge = 0;
    return SP_OK;
}

short spSetExtEdgeMode(short edge, short ch)
{
    channel *d = attached(ch);
    if (!d)
        return SP_ERROR;
    d->ext_edge = 1;
    d->triggered = 0;
    return SP_OK;
}

short spSetOutTrgPin(short pin, short ch)
{
    channel *d = attached(ch);
    if (!d || pin < 0 || pin > 7)
        return SP_ERROR;
    d->out_pin = pin;
    return SP_OK;
}

short spSetOffsetCorrection(int on, short ch)
{
    channel *d = attached(ch);
    if (!d)
        return SP_ERROR;
    d->offset = on;
    return SP_OK;
}

short spSetBaseLineCorrection(int on, short step_size, double k, short ch)
{
    channel *d = attached(ch);
    if (!d)
        return SP_ERROR;
    d->baseline = on;
    return SP_OK;
}

/* Takes one frame after waiting the integration time; light adds the peaks. */
static void take_frame(channel *d, int *out, int light)
{
    int i, n = d->total - d->first, k;
    usleep((useconds_t)d->int_time * 1000);
    for (i = 0; i < d->total; i++) {
        double v = DARK_LEVEL + rand() % 9 - 4;
        if (light && i >= d->first)
            for (k = 0; k < 3; k++) {
                double x = ((double)(i - d->first) / n - peak_at[k]) / peak_width[k];
                v += d->int_time * peak_gain[k] * exp(-x * x);
            }
        out[i] = v > 65535 ? 65535 : (int)v;
    }
}

static short read_data(int *data, short ch)
{
    channel *d = ready(ch);
    int i, floor_level = 65535;
    if (!d)
        return SP_ERROR;
    if (d->ext_edge && !d->triggered) {
        d->triggered = 1;
        return SP_NO_TRIGGER;
    }
    d->triggered = 0;
    take_frame(d, data, 1);
    for (i = d->first; i < d->total; i++) {
        if (d->offset && d->has_dark)
            data[i] = data[i] > d->dark[i] ? data[i] - d->dark[i] : 0;
        if (data[i] < floor_level)
            floor_level = data[i];
    }
    if (d->baseline)
        for (i = d->first; i < d->total; i++)
            data[i] -= floor_level;
    return SP_OK;
}

short spReadDataEx(int *data, short ch) { return read_data(data, ch); }

short spReadDataExOutTrg(int *data, short ch) { return read_data(data, ch); }

short spReadDark(int *data, int frames, short ch)
{
    channel *d = ready(ch);
    static long long sum[MAX_PIXELS];
    int i, f;
    if (!d || frames < 1)
        return SP_ERROR;
    memset(sum, 0, sizeof sum);
    for (f = 0; f < frames; f++) {
        take_frame(d, data, 0);
        for (i = 0; i < d->total; i++)
            sum[i] += data[i];
    }
    for (i = 0; i < d->total; i++)
        data[i] = d->dark[i] = (int)((sum[i] + frames / 2) / frames);
    d->has_dark = 1;
    return SP_OK;
}

short spPolyCalc(const double *coefficient, int order, double x, double *y)
{
    double v = 0;
    int k;
    if (order < 0 || order > MAX_ORDER)
        return SP_ERROR;
    for (k = order; k >= 0; k--)
        v = v * x + coefficient[k];
    y[0] = v;
    return SP_OK;
}

short spGetWLTable(double *wl, short ch)
{
    channel *d = ready(ch);
    int i;
    if (!d)
        return SP_ERROR;
    for (i = 0; i < d->total - d->first; i++)
        spPolyCalc(factory_wl, 2, i + 1, &wl[i]);
    return SP_OK;
}

/*
 * Least-squares polynomial through count points: coefficient[k] multiplies x^k. The normal
 * equations are solved on x scaled into [-1, 1], then the coefficients are scaled back.
 */
short spPolyFit(const double *x, const double *y, int count, double *coefficient, int order)
{
    double a[MAX_ORDER + 1][MAX_ORDER + 2], scale = 0, t, p;
    int n = order + 1, i, j, k, pivot;

    if (order < 0 || order > MAX_ORDER || count < n)
        return SP_ERROR;
    for (i = 0; i < count; i++)
        if (fabs(x[i]) > scale)
            scale = fabs(x[i]);
    if (scale == 0)
        scale = 1;
    memset(a, 0, sizeof a);
    for (i = 0; i < count; i++) {
        double powers[2 * MAX_ORDER + 1];
        t = x[i] / scale;
        powers[0] = 1;
        for (j = 1; j < 2 * n - 1; j++)
            powers[j] = powers[j - 1] * t;
        for (j = 0; j < n; j++) {
            for (k = 0; k < n; k++)
                a[j][k] += powers[j + k];
            a[j][n] += y[i] * powers[j];
        }
    }
    for (j = 0; j < n; j++) {
        for (pivot = j, i = j + 1; i < n; i++)
            if (fabs(a[i][j]) > fabs(a[pivot][j]))
                pivot = i;
        if (fabs(a[pivot][j]) < 1e-12)
            return SP_ERROR;
        for (k = 0; k <= n; k++) {
            p = a[j][k];
            a[j][k] = a[pivot][k];
            a[pivot][k] = p;
        }
        for (i = 0; i < n; i++)
            if (i != j)
                for (p = a[i][j] / a[j][j], k = j; k <= n; k++)
                    a[i][k] -= p * a[j][k];
    }
    for (p = 1, j = 0; j < n; j++, p *= scale)
        coefficient[j] = a[j][n] / a[j][j] / p;
    return SP_OK;
}
