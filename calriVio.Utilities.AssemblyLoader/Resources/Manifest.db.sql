-- Manifest.db, the file index of an iTunes backup (iOS 10 and later), empty: the Files table as
-- 004's ManifestDb and 085's mbdb read and write it.
CREATE TABLE Files (fileID TEXT PRIMARY KEY, domain TEXT, relativePath TEXT, flags INTEGER, file BLOB);
