-- Safari's history database of an iTunes backup from iOS 13 on (SAFARIHISTORY_13_DB_NAME), empty:
-- the tables and columns of the Safari history entities (041) that the reader reads and clears and
-- 070's SafariHistoryDAL writes.
CREATE TABLE history_items (id INTEGER PRIMARY KEY, url TEXT, domain_expansion TEXT, visit_count INTEGER, daily_visit_counts BLOB, weekly_visit_counts BLOB, autocomplete_triggers BLOB, should_recompute_derived_visit_counts INTEGER, visit_count_score INTEGER, status_code INTEGER);
CREATE TABLE history_visits (id INTEGER PRIMARY KEY, history_item INTEGER, visit_time REAL, title TEXT, load_successful BOOLEAN, http_non_get BOOLEAN, synthesized BOOLEAN, redirect_source INTEGER, redirect_destination INTEGER, origin INTEGER, generation INTEGER, attributes INTEGER, score INTEGER);
CREATE TABLE history_tombstones (id INTEGER PRIMARY KEY, start_time REAL, end_time REAL, url TEXT, generation INTEGER);
CREATE TABLE metadata (key TEXT PRIMARY KEY, value);
