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
#include <math.h>
#include <stdlib.h>
#include <string.h>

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

/*
 * solve_quadprog: a working replacement of the outside quadratic-programming library, a dual
 * active-set method in the manner of Goldfarb and Idnani. It minimises 1/2 x'Gx + g0'x subject
 * to CE'x + ce0 = 0 and CI'x + ci0 >= 0 (G n x n, CE n x p, CI n x m, as row-pointer arrays),
 * writes x and returns the cost, or +infinity when the constraints cannot be met. G must be
 * positive definite; it is left unchanged.
 */
/* Cholesky factor of G in L (lower, n x n), with a small ridge when G is only semidefinite. */
static int cholesky(double **G, int n, double *L)
{
	double ridge = 0.0;
	int tries, i, j, k;
	for (tries = 0; tries < 8; tries++) {
		int ok = 1;
		for (i = 0; i < n && ok; i++)
			for (j = 0; j <= i; j++) {
				double s = G[i][j] + (i == j ? ridge : 0.0);
				for (k = 0; k < j; k++)
					s -= L[i * n + k] * L[j * n + k];
				if (i == j) {
					if (s <= 0.0) { ok = 0; break; }
					L[i * n + i] = sqrt(s);
				} else
					L[i * n + j] = s / L[j * n + j];
			}
		if (ok)
			return 1;
		ridge = ridge == 0.0 ? 1e-12 * (1.0 + fabs(G[0][0])) : ridge * 100.0;
	}
	return 0;
}

/* Solves G y = b through its Cholesky factor. */
static void chol_solve(const double *L, int n, const double *b, double *y)
{
	int i, k;
	for (i = 0; i < n; i++) {
		double s = b[i];
		for (k = 0; k < i; k++)
			s -= L[i * n + k] * y[k];
		y[i] = s / L[i * n + i];
	}
	for (i = n - 1; i >= 0; i--) {
		double s = y[i];
		for (k = i + 1; k < n; k++)
			s -= L[k * n + i] * y[k];
		y[i] = s / L[i * n + i];
	}
}

/* Solves the q x q system M r = b by Gaussian elimination with partial pivoting (M, b are
 * overwritten); 0 when M is singular. */
static int gauss(double *M, int q, double *b, double *r)
{
	int i, j, k;
	for (k = 0; k < q; k++) {
		int piv = k;
		for (i = k + 1; i < q; i++)
			if (fabs(M[i * q + k]) > fabs(M[piv * q + k]))
				piv = i;
		if (fabs(M[piv * q + k]) < 1e-14)
			return 0;
		if (piv != k) {
			for (j = 0; j < q; j++) {
				double t = M[k * q + j]; M[k * q + j] = M[piv * q + j]; M[piv * q + j] = t;
			}
			{ double t = b[k]; b[k] = b[piv]; b[piv] = t; }
		}
		for (i = k + 1; i < q; i++) {
			double f = M[i * q + k] / M[k * q + k];
			for (j = k; j < q; j++)
				M[i * q + j] -= f * M[k * q + j];
			b[i] -= f * b[k];
		}
	}
	for (i = q - 1; i >= 0; i--) {
		double s = b[i];
		for (j = i + 1; j < q; j++)
			s -= M[i * q + j] * r[j];
		r[i] = s / M[i * q + i];
	}
	return 1;
}

typedef struct {
	int n, p, m;
	double **CE, **CI;
	const double *L;
} qp_problem;

/* Column j of the constraints: equalities first (0..p-1), then inequalities. */
static double normal(const qp_problem *P, int c, int i)
{
	return c < P->p ? P->CE[i][c] : P->CI[i][c - P->p];
}

/*
 * The step for adding constraint c with the active set A (q of them): the primal direction
 * z = H n_c and the change of the active multipliers r = N* n_c, where with B = G^-1 N and
 * M = N'G^-1 N, r = M^-1 B'n_c and z = G^-1 n_c - B r. Returns 0 when c depends on the active
 * constraints, with z = 0 and r as far as it can be solved.
 */
static int step(const qp_problem *P, const int *A, int q, int c, double *z, double *r, double *work)
{
	int n = P->n, i, j, k;
	double *col = work, *a = work + n, *B = work + 2 * n, *M = B + n * q, *rhs = M + q * q;
	for (i = 0; i < n; i++)
		col[i] = normal(P, c, i);
	chol_solve(P->L, n, col, a);
	for (j = 0; j < q; j++) {
		for (i = 0; i < n; i++)
			col[i] = normal(P, A[j], i);
		chol_solve(P->L, n, col, B + j * n);
	}
	for (j = 0; j < q; j++) {
		rhs[j] = 0.0;
		for (i = 0; i < n; i++)
			rhs[j] += B[j * n + i] * normal(P, c, i);
		for (k = 0; k < q; k++) {
			double s = 0.0;
			for (i = 0; i < n; i++)
				s += normal(P, A[j], i) * B[k * n + i];
			M[j * q + k] = s;
		}
	}
	if (q > 0 && !gauss(M, q, rhs, r))
		for (j = 0; j < q; j++)
			r[j] = 0.0;
	for (i = 0; i < n; i++) {
		z[i] = a[i];
		for (j = 0; j < q; j++)
			z[i] -= B[j * n + i] * r[j];
	}
	{
		/* Dependent when what the active set leaves of G^-1 n_c is negligible beside it. */
		double zz = 0.0, aa = 0.0;
		for (i = 0; i < n; i++) {
			zz += z[i] * z[i];
			aa += a[i] * a[i];
		}
		if (zz <= 1e-14 * aa) {
			for (i = 0; i < n; i++)
				z[i] = 0.0;
			return 0;
		}
	}
	return 1;
}

static double slack(const qp_problem *P, int c, const double *x, const double *ce0, const double *ci0)
{
	double s = c < P->p ? ce0[c] : ci0[c - P->p];
	int i;
	for (i = 0; i < P->n; i++)
		s += normal(P, c, i) * x[i];
	return s;
}

double solve_quadprog(double **G, double *g0, int n, double **CE, double *ce0, int p,
	double **CI, double *ci0, int m, double *x)
{
	qp_problem P;
	int total = p + m, q = 0, i, j, c, iter;
	double *L = malloc(sizeof(double) * n * n);
	double *z = malloc(sizeof(double) * n);
	double *r = malloc(sizeof(double) * (total + 1));
	double *u = malloc(sizeof(double) * (total + 1));
	double *work = malloc(sizeof(double) * (3 * n + n * (total + 1) + (total + 1) * (total + 1) + total + 1));
	int *A = malloc(sizeof(int) * (total + 1));
	double cost = INFINITY, eps = 1e-10;
	memset(L, 0, sizeof(double) * n * n);
	P.n = n; P.p = p; P.m = m; P.CE = CE; P.CI = CI; P.L = L;
	if (!cholesky(G, n, L))
		goto done;
	/* The unconstrained minimum. */
	for (i = 0; i < n; i++)
		z[i] = -g0[i];
	chol_solve(L, n, z, x);
	/* The equalities, each taken with a full step; they stay active. */
	for (c = 0; c < p; c++) {
		double s = slack(&P, c, x, ce0, ci0), zn = 0.0, t;
		if (!step(&P, A, q, c, z, r, work)) {
			if (fabs(s) > 1e-8)
				goto done;
			continue;
		}
		for (i = 0; i < n; i++)
			zn += z[i] * normal(&P, c, i);
		t = -s / zn;
		for (i = 0; i < n; i++)
			x[i] += t * z[i];
		for (j = 0; j < q; j++)
			u[j] -= t * r[j];
		A[q] = c;
		u[q++] = t;
	}
	for (iter = 0; iter < 50 * (total + 1); iter++) {
		/* The most violated inequality. */
		int worst = -1;
		double up = 0.0, s, least = -eps;
		for (c = p; c < total; c++) {
			int active = 0;
			for (j = 0; j < q; j++)
				active |= A[j] == c;
			s = slack(&P, c, x, ce0, ci0);
			if (!active && s < least) {
				least = s;
				worst = c;
			}
		}
		if (worst < 0) {
			/* An active set that rounding made nearly singular can leave an equality unmet. */
			for (c = 0; c < p; c++) {
				double nn = 0.0;
				for (i = 0; i < n; i++)
					nn += normal(&P, c, i) * normal(&P, c, i);
				if (fabs(slack(&P, c, x, ce0, ci0)) > 1e-8 * sqrt(nn))
					goto done;
			}
			cost = 0.0;
			for (i = 0; i < n; i++) {
				double gx = 0.0;
				for (j = 0; j < n; j++)
					gx += G[i][j] * x[j];
				cost += 0.5 * x[i] * gx + g0[i] * x[i];
			}
			goto done;
		}
		for (;;) {
			int full = step(&P, A, q, worst, z, r, work), drop = -1;
			double t1 = INFINITY, t2 = INFINITY, zn = 0.0, t;
			s = slack(&P, worst, x, ce0, ci0);
			for (j = p; j < q; j++)
				if (r[j] > eps && u[j] / r[j] < t1) {
					t1 = u[j] / r[j];
					drop = j;
				}
			if (full) {
				for (i = 0; i < n; i++)
					zn += z[i] * normal(&P, worst, i);
				t2 = -s / zn;
			}
			if (isinf(t1) && isinf(t2))
				goto done;
			t = t1 < t2 ? t1 : t2;
			if (!isinf(t2))
				for (i = 0; i < n; i++)
					x[i] += t * z[i];
			for (j = 0; j < q; j++)
				u[j] -= t * r[j];
			up += t;
			if (t2 <= t1) {
				A[q] = worst;
				u[q++] = up;
				break;
			}
			for (j = drop; j < q - 1; j++) {
				A[j] = A[j + 1];
				u[j] = u[j + 1];
			}
			q--;
		}
	}
done:
	free(L); free(z); free(r); free(u); free(work); free(A);
	return cost;
}
