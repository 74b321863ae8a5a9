/*
 * d3dx10shader.c - stand-in for the D3DX10/D3D10 shader compiler, preprocessor and
 * disassembler (d3dx10_38.dll), not Microsoft's code.
 *
 * The preprocessor does real work: #include (through the caller's ID3D10Include, or the file
 * system for the file variants), object- and function-like #define from the macro list and the
 * source, #undef, #if/#ifdef/#ifndef/#elif/#else/#endif with integer expressions and defined(),
 * macro substitution in code lines; comments are stripped, directives become blank lines.
 * The HLSL compiler is beyond any package: the "compiler" preprocesses, checks the profile,
 * finds the entry function and emits stand-in bytecode (StubShaderHeader + preprocessed text).
 * The disassembler lists that bytecode as text.
 */
#include "stub.h"
#include <stdio.h>
#include <stdarg.h>
#include <ctype.h>
#include <sys/stat.h>

typedef struct ID3D10Blob ID3D10Blob;
typedef struct D3D10_SHADER_MACRO { const char *Name; const char *Definition; } D3D10_SHADER_MACRO;
typedef struct ID3D10Include ID3D10Include;
typedef struct ID3D10IncludeVtbl {     /* not COM: no IUnknown slots */
    HRESULT (*Open)(ID3D10Include *self, int IncludeType, const char *pFileName,
                    const void *pParentData, const void **ppData, UINT *pBytes);
    HRESULT (*Close)(ID3D10Include *self, const void *pData);
} ID3D10IncludeVtbl;
struct ID3D10Include { const ID3D10IncludeVtbl *lpVtbl; };

#define MAX_INCLUDE_DEPTH 32
#define MAX_IF_DEPTH 64
#define MAX_PARAMS 32
#define MAX_EXPAND_DEPTH 64
#define IS_ID0(c) (isalpha((unsigned char)(c)) || (c) == '_')
#define IS_ID(c) (isalnum((unsigned char)(c)) || (c) == '_')
#define IS_WS(c) ((c) == ' ' || (c) == '\t' || (c) == '\r' || (c) == '\f' || (c) == '\v')

/* ---- growable NUL-terminated text ---- */
typedef struct Buf { char *p; size_t n, cap; } Buf;

static void buf_add(Buf *b, const char *s, size_t n)
{
    if (b->n + n + 1 > b->cap) {
        size_t c = b->cap ? b->cap : 256;
        while (c < b->n + n + 1) c *= 2;
        b->p = realloc(b->p, c);
        b->cap = c;
    }
    if (n) memcpy(b->p + b->n, s, n);
    b->n += n;
    b->p[b->n] = 0;
}
static void buf_str(Buf *b, const char *s) { buf_add(b, s, strlen(s)); }
static void buf_chr(Buf *b, char c) { buf_add(b, &c, 1); }
static void buf_vfmt(Buf *b, const char *fmt, va_list ap)
{
    va_list ap2;
    va_copy(ap2, ap);
    int n = vsnprintf(NULL, 0, fmt, ap2);
    va_end(ap2);
    if (n < 0) return;
    buf_add(b, "", 0);
    if (b->n + n + 1 > b->cap) { b->cap = b->n + n + 1; b->p = realloc(b->p, b->cap); }
    vsnprintf(b->p + b->n, n + 1, fmt, ap);
    b->n += n;
}
static void buf_fmt(Buf *b, const char *fmt, ...)
{
    va_list ap;
    va_start(ap, fmt);
    buf_vfmt(b, fmt, ap);
    va_end(ap);
}

static char *dup_n(const char *s, size_t n)
{
    char *d = malloc(n + 1);
    memcpy(d, s, n);
    d[n] = 0;
    return d;
}

/* ---- preprocessor state ---- */
typedef struct Macro {
    char *name, *value, **params;
    int nparams;                  /* < 0: object-like */
    int busy;                     /* being expanded: guards self-reference */
} Macro;

typedef struct Pp {
    Macro *m;
    int nm, cap, files;           /* files: without inc, resolve includes in the file system */
    ID3D10Include *inc;
    Buf out, err;
    const char *name;             /* current file and line, for messages */
    int line, failed;
} Pp;

static void pp_error(Pp *pp, const char *fmt, ...)
{
    va_list ap;
    if (pp->failed) return;
    pp->failed = 1;
    buf_fmt(&pp->err, "%s(%d): error: ", pp->name, pp->line);
    va_start(ap, fmt);
    buf_vfmt(&pp->err, fmt, ap);
    va_end(ap);
    buf_chr(&pp->err, '\n');
}

static Macro *find_macro(Pp *pp, const char *s, size_t n)
{
    for (int i = 0; i < pp->nm; i++)
        if (strlen(pp->m[i].name) == n && memcmp(pp->m[i].name, s, n) == 0) return &pp->m[i];
    return NULL;
}

static void free_macro(Macro *m)
{
    for (int i = 0; i < m->nparams; i++) free(m->params[i]);
    free(m->params), free(m->name), free(m->value);
}

/* Defines (or redefines) a macro; takes ownership of params. */
static void set_macro(Pp *pp, const char *name, size_t nn, char **params, int np, const char *v, size_t vn)
{
    Macro *m = find_macro(pp, name, nn);
    if (m) free_macro(m);
    else {
        if (pp->nm == pp->cap) {
            pp->cap = pp->cap ? pp->cap * 2 : 16;
            pp->m = realloc(pp->m, pp->cap * sizeof(Macro));
        }
        m = &pp->m[pp->nm++];
    }
    Macro nm = { dup_n(name, nn), dup_n(v, vn), params, np, 0 };
    *m = nm;
}

static void undef_macro(Pp *pp, const char *s, size_t n)
{
    Macro *m = find_macro(pp, s, n);
    if (!m) return;
    free_macro(m);
    *m = pp->m[--pp->nm];
}

static void pp_free(Pp *pp)
{
    for (int i = 0; i < pp->nm; i++) free_macro(&pp->m[i]);
    free(pp->m), free(pp->out.p), free(pp->err.p);
}

/* Skips blanks from a[*i], then an identifier; returns its start (== *i when there is none). */
static size_t ident(const char *a, size_t an, size_t *i)
{
    size_t s;
    while (*i < an && IS_WS(a[*i])) ++*i;
    for (s = *i; *i < an && IS_ID(a[*i]) && (*i > s || IS_ID0(a[*i])); ++*i) ;
    return s;
}

/* Index after the string or character literal starting at s[i]. */
static size_t skip_literal(const char *s, size_t i, size_t n)
{
    char q = s[i++];
    while (i < n && s[i] != q && s[i] != '\n') i += (s[i] == '\\' && i + 1 < n) ? 2 : 1;
    return i < n && s[i] == q ? i + 1 : (i < n ? i : n);
}

/*
 * Removes comments (block comments keep their newlines), joins backslash-continued lines
 * (the lost newlines are emitted after the joined line so line numbers stay), drops CRs.
 * Strings and character literals are copied untouched. Stops at a NUL byte.
 */
static char *strip_comments(const char *s, size_t n, size_t *outn)
{
    Buf b = {0};
    size_t i = 0;
    int pend = 0;
    buf_add(&b, "", 0);
    while (i < n && s[i]) {
        char c = s[i];
        if (c == '\\' && i + 1 < n && (s[i + 1] == '\n' || (s[i + 1] == '\r' && i + 2 < n && s[i + 2] == '\n'))) {
            i += s[i + 1] == '\r' ? 3 : 2;
            pend++;
        } else if (c == '\r' && i + 1 < n && s[i + 1] == '\n') {
            i++;
        } else if (c == '\n') {
            for (buf_chr(&b, '\n'); pend; pend--) buf_chr(&b, '\n');
            i++;
        } else if (c == '/' && i + 1 < n && s[i + 1] == '/') {
            while (i < n && s[i] && s[i] != '\n') i++;
        } else if (c == '/' && i + 1 < n && s[i + 1] == '*') {
            buf_chr(&b, ' ');
            for (i += 2; i < n && s[i] && !(s[i] == '*' && i + 1 < n && s[i + 1] == '/'); i++)
                if (s[i] == '\n') buf_chr(&b, '\n');
            i = i + 2 < n ? i + 2 : n;
        } else if (c == '"' || c == '\'') {
            size_t j = skip_literal(s, i, n);
            buf_add(&b, s + i, j - i);
            i = j;
        } else {
            buf_chr(&b, c);
            i++;
        }
    }
    while (pend--) buf_chr(&b, '\n');
    *outn = b.n;
    return b.p;
}

/* Appends s[0..n) to out with macros substituted (whole identifiers, recursively). */
static void expand(Pp *pp, const char *s, size_t n, Buf *out, int depth)
{
    for (size_t i = 0, j; i < n; i = j) {
        unsigned char c = s[i];
        Macro *m = NULL;
        j = i + 1;
        if (c == '"' || c == '\'') j = skip_literal(s, i, n);
        else if (isdigit(c) || (c == '.' && j < n && isdigit((unsigned char)s[j])))     /* pp-number */
            while (j < n && (IS_ID(s[j]) || s[j] == '.' || ((s[j] == '+' || s[j] == '-') && (s[j - 1] == 'e' || s[j - 1] == 'E')))) j++;
        else if (IS_ID0(c)) {
            while (j < n && IS_ID(s[j])) j++;
            m = find_macro(pp, s + i, j - i);
        }
        if (!m || m->busy || depth > MAX_EXPAND_DEPTH) { buf_add(out, s + i, j - i); continue; }
        if (m->nparams < 0) {
            m->busy = 1;
            expand(pp, m->value, strlen(m->value), out, depth + 1);
            m->busy = 0;
            continue;
        }
        /* function-like macro: the arguments must follow on the same logical line */
        size_t k = j, as[MAX_PARAMS + 1], ae[MAX_PARAMS + 1];
        int na = 0, level = 0, closed = 0;
        while (k < n && IS_WS(s[k])) k++;
        if (k >= n || s[k] != '(') { buf_add(out, s + i, j - i); continue; }
        for (as[0] = ++k; k < n && !closed; k++) {
            if (s[k] == '"' || s[k] == '\'') { k = skip_literal(s, k, n) - 1; continue; }
            if (s[k] == '(' || (s[k] == ')' && level)) { level += s[k] == '(' ? 1 : -1; continue; }
            if ((s[k] != ')' && s[k] != ',') || level) continue;
            if (na < MAX_PARAMS) ae[na] = k;
            if (++na < MAX_PARAMS) as[na] = k + 1;
            closed = s[k] == ')';
        }
        if (!closed) { buf_add(out, s + i, j - i); continue; }
        for (int a = 0; a < na && a < MAX_PARAMS; a++) {            /* trim the arguments */
            while (as[a] < ae[a] && isspace((unsigned char)s[as[a]])) as[a]++;
            while (ae[a] > as[a] && isspace((unsigned char)s[ae[a] - 1])) ae[a]--;
        }
        if (na == 1 && m->nparams == 0 && as[0] == ae[0]) na = 0;
        j = k;
        if (na != m->nparams) {
            pp_error(pp, "macro '%s' expects %d arguments, %d given", m->name, m->nparams, na);
            continue;
        }
        Buf body = {0};                                  /* parameters replaced by expanded arguments */
        const char *v = m->value;
        size_t vn = strlen(v);
        buf_add(&body, "", 0);
        for (size_t p = 0, q; p < vn; p = q) {
            int a = na;
            q = p + 1;
            if (v[p] == '"' || v[p] == '\'') q = skip_literal(v, p, vn);
            else if (IS_ID(v[p])) {
                while (q < vn && IS_ID(v[q])) q++;
                for (a = 0; a < na && !(strlen(m->params[a]) == q - p && !memcmp(m->params[a], v + p, q - p)); a++) ;
            }
            if (a < na) expand(pp, s + as[a], ae[a] - as[a], &body, depth + 1);
            else buf_add(&body, v + p, q - p);
        }
        m->busy = 1;
        expand(pp, body.p, body.n, out, depth + 1);
        m->busy = 0;
        free(body.p);
    }
}

/* ---- #if expressions: integers, defined X / defined(X), macros, ! ~ - + and C binary operators ---- */
typedef struct Ev { Pp *pp; const char *p; int depth, bad; } Ev;

static long ev_binary(Ev *e, int minprec);

static long ev_unary(Ev *e)
{
    while (isspace((unsigned char)*e->p)) e->p++;
    char c = *e->p;
    if (c == '!') { e->p++; return !ev_unary(e); }
    if (c == '~') { e->p++; return ~ev_unary(e); }
    if (c == '-') { e->p++; return (long)(0UL - (unsigned long)ev_unary(e)); }
    if (c == '+') { e->p++; return ev_unary(e); }
    if (c == '(') {
        e->p++;
        long v = ev_binary(e, 1);
        while (isspace((unsigned char)*e->p)) e->p++;
        if (*e->p == ')') e->p++; else e->bad = 1;
        return v;
    }
    if (isdigit((unsigned char)c)) {
        char *end;
        long v = strtol(e->p, &end, 0);
        for (e->p = end; *e->p == 'u' || *e->p == 'U' || *e->p == 'l' || *e->p == 'L'; e->p++) ;
        return v;
    }
    if (IS_ID0(c)) {
        const char *s = e->p;
        while (IS_ID(*e->p)) e->p++;
        size_t n = e->p - s;
        if (n == 7 && !memcmp(s, "defined", 7)) {          /* defined X, defined(X) */
            size_t i = 0, len = strlen(e->p), paren;
            while (i < len && isspace((unsigned char)e->p[i])) i++;
            if ((paren = e->p[i] == '(')) i++;
            size_t st = ident(e->p, len, &i);
            long v = find_macro(e->pp, e->p + st, i - st) != NULL;
            while (i < len && isspace((unsigned char)e->p[i])) i++;
            if (i == st || (paren && e->p[i] != ')')) e->bad = 1;
            e->p += i + (paren && e->p[i] == ')');
            return v;
        }
        Macro *m = find_macro(e->pp, s, n);
        if (!m || m->busy || m->nparams >= 0 || e->depth > MAX_EXPAND_DEPTH) return 0;   /* unknown name: 0 */
        Ev sub = { e->pp, m->value, e->depth + 1, 0 };
        m->busy = 1;
        long v = ev_binary(&sub, 1);
        m->busy = 0;
        while (isspace((unsigned char)*sub.p)) sub.p++;
        if (sub.bad || *sub.p) e->bad = 1;
        return v;
    }
    e->bad = 1;
    return 0;
}

static long ev_binary(Ev *e, int minprec)
{
    static const struct { const char *op; int prec; } ops[] = {
        {"||", 1}, {"&&", 2}, {"==", 6}, {"!=", 6}, {"<=", 7}, {">=", 7}, {"<<", 8}, {">>", 8},
        {"<", 7}, {">", 7}, {"|", 3}, {"^", 4}, {"&", 5}, {"+", 9}, {"-", 9}, {"*", 10}, {"/", 10}, {"%", 10},
    };
    long v = ev_unary(e);
    for (;;) {
        size_t o, n = sizeof ops / sizeof ops[0];
        while (isspace((unsigned char)*e->p)) e->p++;
        for (o = 0; o < n && strncmp(e->p, ops[o].op, strlen(ops[o].op)) != 0; o++) ;
        if (o == n || ops[o].prec < minprec || e->bad) return v;
        e->p += strlen(ops[o].op);
        long r = ev_binary(e, ops[o].prec + 1);
        unsigned long a = (unsigned long)v, b = (unsigned long)r;     /* wrap instead of overflowing */
        switch (o) {
        case 0: v = v || r; break;  case 1: v = v && r; break;  case 2: v = v == r; break;
        case 3: v = v != r; break;  case 4: v = v <= r; break;  case 5: v = v >= r; break;
        case 6: v = (long)(a << (r & 63)); break;  case 7: v = v >> (r & 63); break;
        case 8: v = v < r; break;   case 9: v = v > r; break;   case 10: v = v | r; break;
        case 11: v = v ^ r; break;  case 12: v = v & r; break;  case 13: v = (long)(a + b); break;
        case 14: v = (long)(a - b); break;  case 15: v = (long)(a * b); break;
        default: if (r == 0) { e->bad = 1; return 0; } v = o == 16 ? v / r : v % r; break;
        }
    }
}

static int eval_if(Pp *pp, const char *a, size_t an)
{
    while (an && IS_WS(*a)) a++, an--;
    char *s = dup_n(a, an);
    Ev e = { pp, s, 0, 0 };
    long v = ev_binary(&e, 1);
    while (isspace((unsigned char)*e.p)) e.p++;
    if (e.bad || *e.p) pp_error(pp, "invalid #if expression '%s'", s);
    free(s);
    return v != 0;
}

static void do_define(Pp *pp, const char *s, size_t n)
{
    size_t i = 0, ns = ident(s, n, &i), ne = i;
    char **params = NULL;
    int np = -1;
    if (i == ns) { pp_error(pp, "#define expects a macro name"); return; }
    if (i < n && s[i] == '(') {                         /* function-like: NAME(a, b) */
        params = calloc(MAX_PARAMS, sizeof(char *));
        for (np = 0, i++;;) {
            size_t ps = ident(s, n, &i);
            if (np == 0 && i == ps && i < n && s[i] == ')') { i++; break; }
            if (i > ps && np < MAX_PARAMS) {
                params[np++] = dup_n(s + ps, i - ps);
                while (i < n && IS_WS(s[i])) i++;
                if (i < n && (s[i] == ',' || s[i] == ')')) { if (s[i++] == ')') break; continue; }
            }
            pp_error(pp, "invalid parameter list of macro '%.*s'", (int)(ne - ns), s + ns);
            while (np) free(params[--np]);
            free(params);
            return;
        }
    }
    while (i < n && IS_WS(s[i])) i++;
    while (n > i && IS_WS(s[n - 1])) n--;
    set_macro(pp, s + ns, ne - ns, params, np, s + i, n - i);
}

static char *read_file(const char *path, size_t *len)
{
    struct stat st;
    FILE *f;
    if (stat(path, &st) != 0 || !S_ISREG(st.st_mode) || !(f = fopen(path, "rb"))) return NULL;
    char *d = malloc((size_t)st.st_size + 1);
    *len = fread(d, 1, (size_t)st.st_size, f);
    d[*len] = 0;
    fclose(f);
    return d;
}

/* Folder of a path ("." when it has none). */
static char *dir_of(const char *path)
{
    const char *slash = strrchr(path, '/');
    if (!slash) return dup_n(".", 1);
    return dup_n(path, slash == path ? 1 : (size_t)(slash - path));
}

static int pp_text(Pp *pp, const char *src, size_t len, const char *name, const char *dir,
                   const void *parent, int depth);

static void do_include(Pp *pp, const char *a, size_t an, const char *dir, const void *parent, int depth)
{
    size_t i = 0, s;
    while (i < an && IS_WS(a[i])) i++;
    char close = i < an && a[i] == '"' ? '"' : i < an && a[i] == '<' ? '>' : 0;
    for (s = ++i; i < an && a[i] != close; i++) ;
    if (!close || i >= an || i == s) { pp_error(pp, "#include expects \"file\" or <file>"); return; }
    char *fname = dup_n(a + s, i - s);
    if (depth + 1 >= MAX_INCLUDE_DEPTH) {
        pp_error(pp, "#include nested too deeply (more than %d levels) at '%s'", MAX_INCLUDE_DEPTH, fname);
    } else if (pp->inc) {
        const void *data = NULL;
        UINT bytes = 0;
        if (pp->inc->lpVtbl->Open(pp->inc, close == '>', fname, parent, &data, &bytes) < 0)
            pp_error(pp, "cannot open include file '%s'", fname);
        else {
            pp_text(pp, data ? data : "", data ? bytes : 0, fname, NULL, data, depth + 1);
            pp->inc->lpVtbl->Close(pp->inc, data);
        }
    } else if (pp->files) {                          /* relative to the including file's folder */
        Buf path = {0};
        char *data, *d;
        size_t n;
        for (char *p = fname; *p; p++) if (*p == '\\') *p = '/';
        if (fname[0] != '/') buf_fmt(&path, "%s/", dir);
        buf_str(&path, fname);
        if (!(data = read_file(path.p, &n))) pp_error(pp, "cannot open include file '%s'", fname);
        else pp_text(pp, data, n, path.p, d = dir_of(path.p), data, depth + 1), free(d), free(data);
        free(path.p);
    } else {
        pp_error(pp, "cannot open include file '%s'", fname);   /* no include handler */
    }
    free(fname);
}

/* Preprocesses one file's text into pp->out; returns 0, or -1 after an error. */
static int pp_text(Pp *pp, const char *src, size_t len, const char *name, const char *dir,
                   const void *parent, int depth)
{
    struct { int line; char parent, taking, done, seen_else; } cond[MAX_IF_DEPTH];
    const char *saved_name = pp->name;
    int saved_line = pp->line, nc = 0, line = 0;
    size_t n, pos = 0;
    char *text = strip_comments(src, len, &n);
    while (pos < n && !pp->failed) {
        size_t end = pos, i = 0, ws, wn, an;
        while (end < n && text[end] != '\n') end++;
        const char *l = text + pos, *a;
        size_t ln = end - pos;
        pos = end + 1;
        pp->name = name;
        pp->line = ++line;
        int active = nc == 0 || (cond[nc - 1].parent && cond[nc - 1].taking);
        while (i < ln && IS_WS(l[i])) i++;
        if (i >= ln || l[i] != '#') {                  /* code line */
            if (active) expand(pp, l, ln, &pp->out, 0);
            buf_chr(&pp->out, '\n');
            continue;
        }
        for (i++; i < ln && IS_WS(l[i]); i++) ;
        for (ws = i; i < ln && IS_ID(l[i]); i++) ;
        wn = i - ws;
        a = l + i;
        an = ln - i;
#define WORD(w) (wn == sizeof(w) - 1 && memcmp(l + ws, w, wn) == 0)
        if (WORD("if") || WORD("ifdef") || WORD("ifndef")) {
            int v = 0;
            if (nc == MAX_IF_DEPTH) { pp_error(pp, "#if nested too deeply"); break; }
            if (active && WORD("if")) v = eval_if(pp, a, an);
            else if (active) {
                size_t k = 0, s = ident(a, an, &k);
                if (k == s) pp_error(pp, "#%.*s expects a macro name", (int)wn, l + ws);
                v = (find_macro(pp, a + s, k - s) != NULL) == WORD("ifdef");
            }
            cond[nc].line = line;
            cond[nc].parent = (char)active;
            cond[nc].taking = cond[nc].done = (char)v;
            cond[nc++].seen_else = 0;
        } else if (WORD("elif")) {
            if (!nc || cond[nc - 1].seen_else) { pp_error(pp, "#elif without #if"); break; }
            int v = cond[nc - 1].parent && !cond[nc - 1].done ? eval_if(pp, a, an) : 0;
            cond[nc - 1].taking = (char)v;
            cond[nc - 1].done |= (char)v;
        } else if (WORD("else")) {
            if (!nc || cond[nc - 1].seen_else) { pp_error(pp, "#else without #if"); break; }
            cond[nc - 1].taking = !cond[nc - 1].done;
            cond[nc - 1].done = cond[nc - 1].seen_else = 1;
        } else if (WORD("endif")) {
            if (!nc) { pp_error(pp, "#endif without #if"); break; }
            nc--;
        } else if (!active || (wn == 0 && i >= ln)) {
            /* skipped region, or the null directive */
        } else if (WORD("define")) {
            do_define(pp, a, an);
        } else if (WORD("undef")) {
            size_t k = 0, s = ident(a, an, &k);
            if (k == s) pp_error(pp, "#undef expects a macro name");
            undef_macro(pp, a + s, k - s);
        } else if (WORD("include")) {
            do_include(pp, a, an, dir, parent, depth);
            continue;                                    /* the included text brings its lines */
        } else if (WORD("pragma")) {
            buf_add(&pp->out, l, ln);                   /* kept for the compiler */
        } else if (WORD("error")) {
            while (an && IS_WS(*a)) a++, an--;
            pp_error(pp, "#error %.*s", (int)an, a);
        } else if (!WORD("line")) {
            pp_error(pp, "unknown preprocessor directive '#%.*s'", (int)(wn ? wn : 1), wn ? l + ws : l + i);
        }
#undef WORD
        buf_chr(&pp->out, '\n');
    }
    if (!pp->failed && nc > 0) {
        pp->line = cond[nc - 1].line;
        pp_error(pp, "unterminated #if (missing #endif)");
    }
    free(text);
    pp->name = saved_name;
    pp->line = saved_line;
    return pp->failed ? -1 : 0;
}

/* Finds "name (" ... ")" followed by a "{" body (before any ";") in preprocessed text. */
static int find_entry(const char *t, size_t n, const char *name)
{
    size_t nl = strlen(name), i = 0, j, k;
    while (i < n) {
        if (t[i] == '"' || t[i] == '\'') { i = skip_literal(t, i, n); continue; }
        if (!IS_ID0(t[i]) || (i && (IS_ID(t[i - 1]) || t[i - 1] == '.'))) { i++; continue; }
        for (j = i; j < n && IS_ID(t[j]); j++) ;
        for (k = j; k < n && isspace((unsigned char)t[k]); k++) ;
        if (j - i == nl && memcmp(t + i, name, nl) == 0 && k < n && t[k] == '(') {
            for (int level = 0; k < n && !(t[k] == ')' && --level == 0); k++) level += t[k] == '(';
            while (k < n && t[k] != '{' && t[k] != ';' && t[k] != '(') k++;
            if (k < n && t[k] == '{') return 1;
        }
        i = j;
    }
    return 0;
}

/*
 * Preprocesses src (dir: the folder for file-system includes, NULL for the memory variants);
 * with func NULL the text goes to *ppOut, else it is compiled to stand-in bytecode.
 */
static HRESULT run(const char *src, size_t len, const char *name, const char *dir,
                   const D3D10_SHADER_MACRO *defines, ID3D10Include *inc, const char *func,
                   const char *profile, ID3D10Blob **ppOut, ID3D10Blob **ppErrors)
{
    static const char *profiles[] = { "vs_4_0", "ps_4_0", "gs_4_0", "vs_4_1", "ps_4_1", "gs_4_1" };
    size_t p, np = sizeof profiles / sizeof profiles[0];
    Pp pp = { .inc = inc, .files = dir != NULL, .name = name };
    buf_add(&pp.out, "", 0);
    buf_add(&pp.err, "", 0);
    for (; defines && defines->Name; defines++) {
        const char *v = defines->Definition ? defines->Definition : "";
        set_macro(&pp, defines->Name, strlen(defines->Name), NULL, -1, v, strlen(v));
    }
    HRESULT hr = pp_text(&pp, src, len, name, dir, NULL, 0) < 0 ? E_FAIL : S_OK;
    if (hr >= 0 && func) {
        for (p = 0; p < np && strcmp(profile, profiles[p]) != 0; p++) ;
        if (p == np)
            buf_fmt(&pp.err, "%s: error X3501: unknown profile '%s' (the stand-in compiles vs_4_0, ps_4_0, "
                    "gs_4_0, vs_4_1, ps_4_1, gs_4_1)\n", name, profile);
        else if (!find_entry(pp.out.p, pp.out.n, func))
            buf_fmt(&pp.err, "%s: error X3501: '%s': entrypoint not found\n", name, func);
        hr = pp.err.n ? E_FAIL : S_OK;
    }
    if (hr >= 0 && ppOut && !func) *ppOut = stub_blob_new(pp.out.p, pp.out.n + 1);
    if (hr >= 0 && ppOut && func) {
        StubShaderHeader *h;
        size_t size = sizeof *h + pp.out.n + 1;
        *ppOut = stub_blob_new(NULL, size);                 /* zeroed: names end NUL-padded */
        h = stub_blob_pointer(*ppOut);
        memcpy(h->magic, "SBC0", 4);
        h->size = (UINT)size;
        strncpy(h->profile, profile, sizeof h->profile - 1);
        strncpy(h->entry, func, sizeof h->entry - 1);
        memcpy(h + 1, pp.out.p, pp.out.n + 1);
    }
    if (hr < 0 && ppErrors) *ppErrors = stub_blob_new(pp.err.p, pp.err.n + 1);
    pp_free(&pp);
    return hr;
}

/* The file variants: reads the file, includes resolve from its folder unless pInclude is given. */
static HRESULT run_file(const WCHAR *file, const D3D10_SHADER_MACRO *defines, ID3D10Include *inc,
                        const char *func, const char *profile, ID3D10Blob **ppOut, ID3D10Blob **ppErrors)
{
    HRESULT hr = D3D10_ERROR_FILE_NOT_FOUND;
    size_t len;
    char *path = stub_utf8(file), *data = read_file(path, &len);
    if (data) {
        char *dir = dir_of(path);
        hr = run(data, len, path, dir, defines, inc, func, profile, ppOut, ppErrors);
        free(dir), free(data);
    }
    free(path);
    return hr;
}

static HRESULT finish(HRESULT hr, HRESULT *pHResult)
{
    if (pHResult) *pHResult = hr;
    return hr;
}

/* ---- exports ---- */

STUB_API HRESULT D3DX10PreprocessShaderFromMemory(const char *pSrcData, UINT SrcDataLen, const char *pFileName,
    const D3D10_SHADER_MACRO *pDefines, ID3D10Include *pInclude, void *pPump,
    ID3D10Blob **ppShaderText, ID3D10Blob **ppErrorMsgs, HRESULT *pHResult)
{
    (void)pPump;
    if (ppShaderText) *ppShaderText = NULL;
    if (ppErrorMsgs) *ppErrorMsgs = NULL;
    return finish(!pSrcData ? E_INVALIDARG : run(pSrcData, SrcDataLen, pFileName ? pFileName : "memory", NULL,
                  pDefines, pInclude, NULL, NULL, ppShaderText, ppErrorMsgs), pHResult);
}

STUB_API HRESULT D3DX10PreprocessShaderFromFileW(const WCHAR *pFileName, const D3D10_SHADER_MACRO *pDefines,
    ID3D10Include *pInclude, void *pPump, ID3D10Blob **ppShaderText, ID3D10Blob **ppErrorMsgs, HRESULT *pHResult)
{
    (void)pPump;
    if (ppShaderText) *ppShaderText = NULL;
    if (ppErrorMsgs) *ppErrorMsgs = NULL;
    return finish(!pFileName ? E_INVALIDARG : run_file(pFileName, pDefines, pInclude, NULL, NULL,
                  ppShaderText, ppErrorMsgs), pHResult);
}

STUB_API HRESULT D3DX10CompileFromMemory(const char *pSrcData, UINT SrcDataLen, const char *pFileName,
    const D3D10_SHADER_MACRO *pDefines, ID3D10Include *pInclude, const char *pFunctionName,
    const char *pProfile, UINT Flags1, UINT Flags2, void *pPump, ID3D10Blob **ppShader,
    ID3D10Blob **ppErrorMsgs, HRESULT *pHResult)
{
    (void)Flags1; (void)Flags2; (void)pPump;
    if (ppShader) *ppShader = NULL;
    if (ppErrorMsgs) *ppErrorMsgs = NULL;
    if (!pSrcData || !pFunctionName || !pProfile) return finish(E_INVALIDARG, pHResult);
    return finish(run(pSrcData, SrcDataLen, pFileName ? pFileName : "memory", NULL, pDefines, pInclude,
                      pFunctionName, pProfile, ppShader, ppErrorMsgs), pHResult);
}

STUB_API HRESULT D3DX10CompileFromFileW(const WCHAR *pFileName, const D3D10_SHADER_MACRO *pDefines,
    ID3D10Include *pInclude, const char *pFunctionName, const char *pProfile, UINT Flags1, UINT Flags2,
    void *pPump, ID3D10Blob **ppShader, ID3D10Blob **ppErrorMsgs, HRESULT *pHResult)
{
    (void)Flags1; (void)Flags2; (void)pPump;
    if (ppShader) *ppShader = NULL;
    if (ppErrorMsgs) *ppErrorMsgs = NULL;
    if (!pFileName || !pFunctionName || !pProfile) return finish(E_INVALIDARG, pHResult);
    return finish(run_file(pFileName, pDefines, pInclude, pFunctionName, pProfile, ppShader, ppErrorMsgs), pHResult);
}

STUB_API HRESULT D3D10DisassembleShader(const void *pShader, UINT BytecodeLength, BOOL EnableColorCode,
                                        const char *pComments, ID3D10Blob **ppDisassembly)
{
    const StubShaderHeader *h = stub_shader_header(pShader, BytecodeLength);
    Buf b = {0};
    (void)EnableColorCode;                         /* plain text either way */
    if (ppDisassembly) *ppDisassembly = NULL;
    if (!h || h->size < sizeof *h || !ppDisassembly) return E_INVALIDARG;
    buf_str(&b, "//\n// Generated by the stand-in shader compiler\n//\n");
    for (const char *c = pComments; c && *c;) {
        size_t n = strcspn(c, "\n");
        buf_fmt(&b, "// %.*s\n", (int)n, c);
        c += n + (c[n] == '\n');
    }
    if (pComments && *pComments) buf_str(&b, "//\n");
    buf_fmt(&b, "%.*s\n// entry: %.*s\n", (int)sizeof h->profile, h->profile, (int)sizeof h->entry, h->entry);
    const char *t = (const char *)(h + 1);
    size_t tn = 0;
    while (tn < h->size - sizeof *h && t[tn]) tn++;
    for (size_t i = 0, n, k; i < tn; i += n + 1) {   /* the source lines, blank ones left out */
        for (n = 0; i + n < tn && t[i + n] != '\n'; n++) ;
        for (k = 0; k < n && isspace((unsigned char)t[i + k]); k++) ;
        if (k < n) buf_fmt(&b, "// %.*s\n", (int)n, t + i);
    }
    *ppDisassembly = stub_blob_new(b.p, b.n + 1);
    free(b.p);
    return S_OK;
}
