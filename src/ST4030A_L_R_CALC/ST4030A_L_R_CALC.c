/*
 * ST4030A_L_R_CALC: estimates a coil's L and R from the ringing wave of one discharge pulse.
 *
 * The internal capacitor Cs, charged to Vc (level x adjust ratios), discharges into the coil
 * (L, R) and its stray capacitance Cp. The wave jumps to V = Vc*Cs/(Cs+Cp) and then rings as an
 * underdamped series RLC with C = Cs+Cp:
 *     v(t) = V*exp(-a*t)*(cos(w*t) + a/w*sin(w*t)),  a = R/(2L),  w*w + a*a = 1/(L*C).
 * V, a, w and the start time t0 are fitted to the wave from its rise on by least squares
 * (Levenberg-Marquardt, over a window that grows period by period so that the phase never
 * slips), and L, R and Cp follow from them.
 */
#include <math.h>
#include <stdlib.h>
#include <string.h>

#define NPAR 4          /* V, a, w, t0 */
#define MAX_ITER 100

static const double SAMPLING_HZ[6] = { 0.0, 10e6, 20e6, 50e6, 100e6, 200e6 };

int Test(int a, int b)
{
    return a + b;
}

char *GetVersionString(void)
{
    return strdup("ST4030A_L_R_CALC 0.33");
}

/* The model at time t [s] and, when d is given, its derivatives by V, a, w and t0. */
static double model(const double *p, double t, double *d)
{
    double V = p[0], a = p[1], w = p[2], x = t - p[3];
    double e = exp(-a * x), c = cos(w * x), s = sin(w * x);
    double shape = e * (c + a / w * s);
    if (d != NULL) {
        d[0] = shape;
        d[1] = V * e * (-x * (c + a / w * s) + s / w);
        d[2] = V * e * (-x * s + a / w * (x * c) - a / (w * w) * s);
        /* dv/dt = -V*(a*a + w*w)/w * exp(-a*x)*sin(w*x); t0 enters as -x */
        d[3] = V * (a * a + w * w) / w * e * s;
    }
    return V * shape;
}

/* Mean squared error of the model over samples [first, last). */
static double mse(const double *p, const double *wave, int first, int last, double dt)
{
    double sum = 0.0;
    for (int n = first; n < last; n++) {
        double r = wave[n] - model(p, n * dt, NULL);
        sum += r * r;
    }
    return sum / (last - first);
}

/* Solves the NPAR x NPAR system m*x = b by Gaussian elimination; 0 when it is singular. */
static int solve(double m[NPAR][NPAR], double *b, double *x)
{
    for (int col = 0; col < NPAR; col++) {
        int pivot = col;
        for (int row = col + 1; row < NPAR; row++)
            if (fabs(m[row][col]) > fabs(m[pivot][col]))
                pivot = row;
        if (m[pivot][col] == 0.0)
            return 0;
        for (int k = 0; k < NPAR; k++) {
            double tmp = m[col][k]; m[col][k] = m[pivot][k]; m[pivot][k] = tmp;
        }
        double tmp = b[col]; b[col] = b[pivot]; b[pivot] = tmp;
        for (int row = col + 1; row < NPAR; row++) {
            double f = m[row][col] / m[col][col];
            for (int k = col; k < NPAR; k++)
                m[row][k] -= f * m[col][k];
            b[row] -= f * b[col];
        }
    }
    for (int row = NPAR - 1; row >= 0; row--) {
        double sum = b[row];
        for (int k = row + 1; k < NPAR; k++)
            sum -= m[row][k] * x[k];
        x[row] = sum / m[row][row];
    }
    return 1;
}

/* Levenberg-Marquardt over samples [first, last); returns the final mean squared error. */
static double fit(double *p, const double *wave, int first, int last, double dt)
{
    double lambda = 1e-3, err = mse(p, wave, first, last, dt);
    for (int iter = 0; iter < MAX_ITER; iter++) {
        double jtj[NPAR][NPAR] = { { 0 } }, jtr[NPAR] = { 0 }, d[NPAR];
        for (int n = first; n < last; n++) {
            double r = wave[n] - model(p, n * dt, d);
            for (int i = 0; i < NPAR; i++) {
                jtr[i] += d[i] * r;
                for (int j = 0; j < NPAR; j++)
                    jtj[i][j] += d[i] * d[j];
            }
        }
        int improved = 0;
        while (!improved && lambda < 1e12) {
            double m[NPAR][NPAR], b[NPAR], step[NPAR], trial[NPAR];
            memcpy(m, jtj, sizeof m);
            memcpy(b, jtr, sizeof b);
            for (int i = 0; i < NPAR; i++)
                m[i][i] += lambda * jtj[i][i];
            if (!solve(m, b, step))
                return err;
            for (int i = 0; i < NPAR; i++)
                trial[i] = p[i] + step[i];
            double trial_err = (trial[2] > 0.0) ? mse(trial, wave, first, last, dt) : HUGE_VAL;
            if (trial_err < err) {
                double change = (err - trial_err) / err;
                memcpy(p, trial, sizeof trial);
                err = trial_err;
                lambda = fmax(lambda / 10.0, 1e-12);
                improved = 1;
                if (change < 1e-12)
                    return err;
            } else {
                lambda *= 10.0;
            }
        }
        if (!improved)
            break;
    }
    return err;
}

int CALC_L_R(int inRise10Per, int inRise30Per, int inRise50Per, int inCrossZERO,
             int inSamplingIndex, double inMaxPLUS, double inMaxMINUS,
             double inPeakRAW_0, double inPeakRAW_1, double inOutputVolt,
             double inVoltAdjustManualRatio, double inVoltAdjustAutoRatio,
             int inINTERNAL_CAPACITY, const double *inpCH1, int inRecordLength,
             double *outV, double *outL, double *outR, double *outC, double *outE,
             int *outT, double *outCalcWaveV)
{
    (void)inRise10Per;
    (void)inRise30Per;
    if (inSamplingIndex < 1 || inSamplingIndex > 5 || inpCH1 == NULL || inRecordLength < 16)
        return -1;
    /* Nothing rings without a first zero crossing after the rise and a negative swing. */
    if (inRise50Per < 0 || inCrossZERO <= inRise50Per || inCrossZERO >= inRecordLength
        || inMaxPLUS <= 0.0 || inMaxMINUS >= 0.0)
        return -2;

    double dt = 1.0 / SAMPLING_HZ[inSamplingIndex];
    double Cs = inINTERNAL_CAPACITY * 1e-9;
    double Vc = inOutputVolt * inVoltAdjustManualRatio * inVoltAdjustAutoRatio;
    double t0 = (inRise50Per - 0.5) * dt;
    int first = inRise50Per + 1;

    /* Zeros of the wave are spaced exactly half a period apart: their mean spacing gives w. */
    double first_zero = -1.0, last_zero = -1.0;
    int zeros = 0;
    for (int n = first; n + 1 < inRecordLength; n++) {
        if ((inpCH1[n] > 0.0) != (inpCH1[n + 1] > 0.0)) {
            double at = n + inpCH1[n] / (inpCH1[n] - inpCH1[n + 1]);
            if (zeros == 0)
                first_zero = at;
            last_zero = at;
            zeros++;
        }
    }
    double w = (zeros >= 2) ? M_PI * (zeros - 1) / ((last_zero - first_zero) * dt)
                            : M_PI / 2.0 / ((inCrossZERO - inRise50Per) * dt);
    double peak1 = (inPeakRAW_0 > 0.0) ? inPeakRAW_0 : inMaxPLUS;
    double peak2 = (inPeakRAW_1 < 0.0) ? -inPeakRAW_1 : -inMaxMINUS;
    double a = (peak2 > 0.0 && peak2 < peak1) ? log(peak1 / peak2) * w / M_PI : w / 100.0;
    double p[NPAR] = { peak1, a, w, t0 };

    /* The window grows two periods at a time (doubling) until it covers the whole record. */
    int period = (int)(2.0 * M_PI / w / dt) + 1;
    int last = first;
    double err;
    do {
        last = (last == first) ? first + 2 * period : first + 2 * (last - first);
        if (last > inRecordLength)
            last = inRecordLength;
        err = fit(p, inpCH1, first, last, dt);
    } while (last < inRecordLength);

    double V = p[0];
    a = p[1];
    w = p[2];
    if (!(V > 0.0) || !(a >= 0.0) || !(w > 0.0) || !isfinite(err))
        return -3;

    double C = (Vc > 0.0) ? Cs * Vc / V : Cs;
    double L = 1.0 / ((w * w + a * a) * C);
    int T = (int)ceil(p[3] / dt);
    if (T < 0)
        T = 0;
    for (int n = 0; n < inRecordLength; n++)
        outCalcWaveV[n] = (n < T) ? 0.0 : model(p, n * dt, NULL);
    *outV = V;
    *outL = L;
    *outR = 2.0 * a * L;
    *outC = C - Cs;
    *outE = err;
    *outT = T;
    return 0;
}
