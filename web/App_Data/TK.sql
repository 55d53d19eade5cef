-- One question bank, App_Data/TK/<TKID>.db. An A3 case is a Test row with ParentID 0; its
-- sub-questions are the rows whose ParentID is the case's TestID.
CREATE TABLE Source (Srcid INTEGER PRIMARY KEY, Source TEXT, Sortid INTEGER);
CREATE TABLE Subject (Sbjid INTEGER PRIMARY KEY, Subject TEXT, Sortid INTEGER);
CREATE TABLE Chapter (Cptid INTEGER PRIMARY KEY, Srcid INTEGER, Sbjid INTEGER, Chapter TEXT, Sortid INTEGER);
CREATE TABLE Test (TestID INTEGER PRIMARY KEY, Cptid INTEGER, ParentID INTEGER DEFAULT 0, Test TEXT,
  A TEXT, B TEXT, C TEXT, D TEXT, E TEXT, Answer TEXT);
