/* Stand-in for SQLite.Interop.dll: the calls of the job, handed on to the system's SQLite. */
#include <sqlite3.h>
#include <string.h>

#define A(name, f) static void *name##_f(void) { return (void *)sqlite3_##f; } \
    void name(void) __attribute__((ifunc(#name "_f")));
#define S(name, f) static const char *sqlite3_##f##_interop(sqlite3_stmt *stmt, int i, int *len) \
    { const char *p = (const char *)sqlite3_##f(stmt, i); *len = p ? strlen(p) : 0; return p; } A(name, f##_interop)

static int sqlite3_open_interop(const char *file, const char *vfs, int flags, int extFuncs, sqlite3 **db)
{
    return sqlite3_open_v2(file, db, flags, vfs);
}

static int sqlite3_prepare_interop(sqlite3 *db, const char *sql, int bytes, sqlite3_stmt **stmt, const char **tail, int *remain)
{
    int rc = sqlite3_prepare_v2(db, sql, bytes, stmt, tail);
    *remain = bytes - (*tail - sql);
    return rc;
}

A(SIfcfad09d1b0a60ec, open_interop)
A(SIdca7c218fe9393fb, prepare_interop)
A(SIa1d7e21a548b910c, close_v2)
A(SIdbbe1b52f304f379, finalize)
A(SI7a4943591207dd14, reset)
A(SI6e6c544c028b2de9, changes)
S(SIa9b758d3ae2e9aea, bind_parameter_name)
S(SI8dd2c969f2a6a31e, column_decltype)
S(SIe2cb515ade8c0235, column_text)
A(SIde347320a2d725fa, bind_int)
A(SI46481015c7f49c68, bind_int64)
A(SI31a566678d8c54ab, bind_parameter_count)
A(SI2bc16556d60ccfcd, bind_text)
A(SI4ceb9ee614df7639, busy_handler)
A(SI8e33e5864c547f3f, busy_timeout)
A(SIf8ee6276be88ce12, column_count)
A(SIbff6307869d58daf, column_int)
A(SI4983499b64278231, column_type)
A(SIfd52d1389825aac4, commit_hook)
A(SIa069da76968b7553, config)
A(SIdfd4d81e1791b463, errstr)
A(SI3d45b939740dff51, get_autocommit)
A(SI00b5de0dbe05adc8, libversion_number)
A(SI0a8f1a0337a9feb7, progress_handler)
A(SIea4313bfab0cfe57, rollback_hook)
A(SI2c7820fd77bf7594, set_authorizer)
A(SI9c6d7cd7b7d38055, step)
A(SI3f8b1cdb4dc92eff, trace_v2)
A(SI546abd8b90c0f48d, update_hook)
