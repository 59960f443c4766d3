CREATE TABLE tab_idpspid (
    id_tab_idpspid INTEGER PRIMARY KEY,
    EntityId TEXT,
    ambiente TEXT,
    certificate TEXT,
    url_metadata TEXT
);
