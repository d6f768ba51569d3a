/*
 * Stand-in for the maker's model engine (libnative.so, DllImport("native") in Module1.cs).
 * The real engine optimises each trading model over its parameter ranges; no served package has
 * it, so this plain stand-in computes a simple signal from its input instead: for each parameter
 * the midpoint of its range, a moving average of the prices over the model's first period
 * parameter, and the signal trend[t] = 1 (buy) while the price lies above that line, -1 (sell)
 * while it lies below. Nothing here returns fixed values.
 *
 * The indicator functions (*_func but combination, neural, neural_global and classmodel) share
 * one argument layout, as the model classes' Calculate methods pass it:
 *   q        prices, oldest first (N of them)
 *   dates    OLE day numbers of the prices (N)
 *   window   the equity's window weights (N); text holds the window's name (NativeStructOps)
 *   N        number of prices;  t0  first index with a signal of its own;  compress  limit curve
 *            fitting (1/0)
 *   start    start condition: the state before t0 (1 buy, 0 sell)
 *   fee      brokerage fee in percent;  robopt, robpar  robust optimisation and parameters
 *   delay    the signal at t is the one computed at t - delay
 *   trend    out: N ints, 1 buy or -1 sell
 *   then one (pointer, length) pair per parameter range, in the class's order, then the class's
 *   double buffers (the line, then the price less the line, then the line's slope), then one
 *   double* per parameter that receives the value used (the range's midpoint).
 * A C# bool is passed as a 4-byte int.
 */
#include <stdlib.h>

static int imid(const int *r, int n) { return n >= 2 ? (r[0] + r[1] + 1) / 2 : r[0]; }
static double dmid(const double *r, int n) { return n >= 2 ? (r[0] + r[1]) / 2.0 : r[0]; }

/* The moving average over period, and the sign of the price against it (0 when equal). */
static void average(const double *q, int N, int period, double *line, int *sign)
{
	double sum = 0.0;
	int t;
	if (period < 2)
		period = 2;
	for (t = 0; t < N; t++) {
		int n = t + 1 < period ? t + 1 : period;
		sum += q[t];
		if (t >= period)
			sum -= q[t - period];
		line[t] = sum / n;
		sign[t] = q[t] > line[t] ? 1 : (q[t] < line[t] ? -1 : 0);
	}
}

/* trend from the raw signs: the start state before t0 (and before t0 + delay), the delayed
 * sign after, a sign of 0 keeping the state. */
static void finish(const int *sign, int N, int t0, int start, int delay, int *trend)
{
	int t, state = start ? 1 : -1;
	for (t = 0; t < N; t++) {
		int s = t - delay;
		if (t >= t0 && s >= t0 && s >= 0 && sign[s] != 0)
			state = sign[s];
		trend[t] = state;
	}
}

/* The shared body of the indicator functions: buffers may be NULL. */
static void indicator(const double *q, int N, int t0, int start, int delay, int period, int *trend,
	double *line, double *diff, double *slope)
{
	double *ma = malloc(sizeof(double) * (N > 0 ? N : 1));
	int *sign = malloc(sizeof(int) * (N > 0 ? N : 1));
	int t;
	average(q, N, period, ma, sign);
	finish(sign, N, t0, start, delay, trend);
	for (t = 0; t < N; t++) {
		if (line) line[t] = ma[t];
		if (diff) diff[t] = q[t] - ma[t];
		if (slope) slope[t] = t > 0 ? ma[t] - ma[t - 1] : 0.0;
	}
	free(ma);
	free(sign);
}

#define HEAD double *q, double *dates, double *window, int N, int t0, int compress, void *text, \
	int start, double fee, int robopt, int robpar, int delay, int *trend

void stoch1_func(HEAD, int *r1, int n1, int *r2, int n2, double *r3, int n3, double *r4, int n4,
	double *b1, double *b2, double *m0, double *m1, double *m2, double *m3)
{
	*m0 = imid(r1, n1); *m1 = imid(r2, n2); *m2 = dmid(r3, n3); *m3 = dmid(r4, n4);
	indicator(q, N, t0, start, delay, (int)*m0, trend, b1, b2, NULL);
}

void stoch1_inv_func(HEAD, int *r1, int n1, int *r2, int n2, double *r3, int n3, double *r4, int n4,
	double *b1, double *b2, double *m0, double *m1, double *m2, double *m3)
{
	stoch1_func(q, dates, window, N, t0, compress, text, start, fee, robopt, robpar, delay, trend,
		r1, n1, r2, n2, r3, n3, r4, n4, b1, b2, m0, m1, m2, m3);
}

void rsi1_func(HEAD, int *r1, int n1, int *r2, int n2, double *r3, int n3, double *r4, int n4,
	double *b1, double *b2, double *m0, double *m1, double *m2, double *m3)
{
	stoch1_func(q, dates, window, N, t0, compress, text, start, fee, robopt, robpar, delay, trend,
		r1, n1, r2, n2, r3, n3, r4, n4, b1, b2, m0, m1, m2, m3);
}

void rsi2_func(HEAD, int *r1, int n1, int *r2, int n2, double *r3, int n3, double *r4, int n4,
	double *b1, double *b2, double *m0, double *m1, double *m2, double *m3)
{
	stoch1_func(q, dates, window, N, t0, compress, text, start, fee, robopt, robpar, delay, trend,
		r1, n1, r2, n2, r3, n3, r4, n4, b1, b2, m0, m1, m2, m3);
}

void stoch2_func(HEAD, int *r1, int n1, int *r2, int n2, double *r3, int n3, double *r4, int n4,
	double *r5, int n5, double *b1, double *b2, double *m0, double *m1, double *m2, double *m3, double *m4)
{
	*m0 = imid(r1, n1); *m1 = imid(r2, n2); *m2 = dmid(r3, n3); *m3 = dmid(r4, n4); *m4 = dmid(r5, n5);
	indicator(q, N, t0, start, delay, (int)*m0, trend, b1, b2, NULL);
}

void stochrsi_func(HEAD, int *r1, int n1, int *r2, int n2, double *r3, int n3, double *r4, int n4,
	double *r5, int n5, double *b1, double *b2, double *m0, double *m1, double *m2, double *m3, double *m4)
{
	stoch2_func(q, dates, window, N, t0, compress, text, start, fee, robopt, robpar, delay, trend,
		r1, n1, r2, n2, r3, n3, r4, n4, r5, n5, b1, b2, m0, m1, m2, m3, m4);
}

void medelskar_func(HEAD, int *r1, int n1, int *r2, int n2, double *b1, double *b2, double *m0, double *m1)
{
	*m0 = imid(r1, n1); *m1 = imid(r2, n2);
	indicator(q, N, t0, start, delay, (int)*m0, trend, b1, b2, NULL);
}

void momentum_func(HEAD, int *r1, int n1, int *r2, int n2, double *b1, double *b2, double *m0, double *m1)
{
	medelskar_func(q, dates, window, N, t0, compress, text, start, fee, robopt, robpar, delay, trend,
		r1, n1, r2, n2, b1, b2, m0, m1);
}

void reg1_func(HEAD, int *r1, int n1, int *r2, int n2, int *r3, int n3, int *r4, int n4,
	double *b1, double *b2, double *b3, double *m0, double *m1, double *m2, double *m3)
{
	*m0 = imid(r1, n1); *m1 = imid(r2, n2); *m2 = imid(r3, n3); *m3 = imid(r4, n4);
	indicator(q, N, t0, start, delay, (int)*m0, trend, b1, b2, b3);
}

void reg2_func(HEAD, int *r1, int n1, int *r2, int n2, int *r3, int n3, int *r4, int n4,
	double *b1, double *b2, double *m0, double *m1, double *m2, double *m3)
{
	reg1_func(q, dates, window, N, t0, compress, text, start, fee, robopt, robpar, delay, trend,
		r1, n1, r2, n2, r3, n3, r4, n4, b1, b2, NULL, m0, m1, m2, m3);
}

void parabolic_func(HEAD, int *r1, int n1, double *r2, int n2, double *r3, int n3, double *r4, int n4,
	double *b1, double *b2, double *m0, double *m1, double *m2, double *m3)
{
	*m0 = imid(r1, n1); *m1 = dmid(r2, n2); *m2 = dmid(r3, n3); *m3 = dmid(r4, n4);
	indicator(q, N, t0, start, delay, (int)*m0, trend, b1, b2, NULL);
}

/* The first range is the smoothing coefficient; the period is the second. */
void medelskar_iir_func(HEAD, double *r1, int n1, int *r2, int n2, int *r3, int n3,
	double *b1, double *b2, double *m0, double *m1, double *m2)
{
	*m0 = dmid(r1, n1); *m1 = imid(r2, n2); *m2 = imid(r3, n3);
	indicator(q, N, t0, start, delay, (int)*m1, trend, b1, b2, NULL);
}

void momentum_iir_func(HEAD, int *r1, int n1, double *r2, int n2, int *r3, int n3,
	double *b1, double *b2, double *m0, double *m1, double *m2)
{
	*m0 = imid(r1, n1); *m1 = dmid(r2, n2); *m2 = imid(r3, n3);
	indicator(q, N, t0, start, delay, (int)*m0, trend, b1, b2, NULL);
}

void stoploss_func(HEAD, int *r1, int n1, double *r2, int n2, double *r3, int n3,
	double *b1, double *b2, double *b3, double *m0, double *m1, double *m2, int lock_limit)
{
	*m0 = imid(r1, n1); *m1 = dmid(r2, n2); *m2 = dmid(r3, n3);
	indicator(q, N, t0, start, delay, (int)*m0, trend, b1, b2, b3);
}

/*
 * The weighted vote of five models: models holds the equity's five model numbers (1-14 as
 * FillPointers orders its fourteen parameter buffers, others take no part), each model's sign
 * comes from the moving average over its first parameter, the five weights are the midpoints of
 * the weight ranges; votes holds the weighted sum.
 */
void combination_func(double *q, double *dates, double *window, int N, int t0, int compress, void *text,
	int start, double fee, int robopt, int delay, int *trend,
	double *w1, int n1, double *w2, int n2, double *w3, int n3, double *w4, int n4, double *w5, int n5,
	double *votes, double *m0, double *m1, double *m2, double *m3, double *m4, int *models,
	double *p1, double *p2, double *p3, double *p4, double *p5, double *p6, double *p7,
	double *p8, double *p9, double *p10, double *p11, double *p12, double *p13, double *p14)
{
	double *params[14] = { p1, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11, p12, p13, p14 };
	double *weights[5] = { m0, m1, m2, m3, m4 };
	double *ranges[5] = { w1, w2, w3, w4, w5 };
	int lengths[5] = { n1, n2, n3, n4, n5 };
	double *ma = malloc(sizeof(double) * (N > 0 ? N : 1));
	int *sign = malloc(sizeof(int) * (N > 0 ? N : 1));
	int k, t;
	for (t = 0; t < N; t++)
		votes[t] = 0.0;
	for (k = 0; k < 5; k++) {
		*weights[k] = dmid(ranges[k], lengths[k]);
		if (models[k] < 1 || models[k] > 14)
			continue;
		average(q, N, (int)(params[models[k] - 1][0] + 0.5), ma, sign);
		for (t = 0; t < N; t++)
			votes[t] += *weights[k] * sign[t];
	}
	for (t = 0; t < N; t++)
		sign[t] = votes[t] > 0 ? 1 : (votes[t] < 0 ? -1 : 0);
	finish(sign, N, t0, start, delay, trend);
	free(ma);
	free(sign);
}

/* The locally trained net: the period is three times the number of networks; the parameters
 * (epochs, networks, beta start and end, momentum) are inputs here. */
void neural_func(double *q, double *dates, double *window, int N, int t0, int compress, int inputs, void *text,
	int start, double fee, int robopt, int delay, int *trend, int epochs, int networks,
	double beta_start, double beta_end, double momentum, double *values, double ****weights,
	int standard_param, int robpar)
{
	indicator(q, N, t0, start, delay, 3 * networks, trend, values, NULL, NULL);
}

/* The globally pre-trained net: the period is its input width. */
void neural_global_func(double *q, double *dates, double *window, int N, int t0, int compress, int inputs,
	void *text, int start, double fee, int delay, int robopt, int *trend, double *values, double ***weights)
{
	indicator(q, N, t0, start, delay, inputs, trend, values, NULL, NULL);
}

void neural_global_training_func(void)
{
}

/*
 * A rolling classification over the trailing `span` days before each t >= t0: seriesA the
 * observed probability of a rise, seriesB the mean daily return, state 1 (up) when that mean is
 * above 0, else -1 (down). horizon and the reserved arguments are not used by the stand-in.
 */
void classmodel_func(double *q, double *dates, double *window, int N, int t0, int span, int horizon,
	void *text, int rescale, double min, int mirror_x, int mirror_y, int r12, double r13, double r14,
	double r15, double r16, int r17, int *state, double *seriesA, double *seriesB)
{
	int t, k;
	if (span < 1)
		span = 1;
	for (t = 0; t < N; t++) {
		int rises = 0, n = 0;
		double sum = 0.0;
		for (k = t - span + 1; k <= t; k++) {
			if (k < 1)
				continue;
			rises += q[k] > q[k - 1];
			sum += q[k] / q[k - 1] - 1.0;
			n++;
		}
		seriesA[t] = n ? (double)rises / n : 0.5;
		seriesB[t] = n ? sum / n : 0.0;
		state[t] = t >= t0 && seriesB[t] > 0 ? 1 : -1;
	}
}

/* First-order smoothing from index start on: out[i] = out[i-1] + a * (in[i] - out[i-1]). */
void iir_filt(double *in, double *out, int N, int start, double a)
{
	int i;
	if (start < 0 || start >= N)
		return;
	out[start] = in[start];
	for (i = start + 1; i < N; i++)
		out[i] = out[i - 1] + a * (in[i] - out[i - 1]);
}
