-- Schema of Network.mdb (an SQLite file here: sqlite3 bin/Network.mdb < Network.sql).
CREATE TABLE timer (ID INTEGER PRIMARY KEY, [interval] INTEGER, Version TEXT);
CREATE TABLE network (nid INTEGER PRIMARY KEY, networkname TEXT, site TEXT);
CREATE TABLE user_network (unid INTEGER PRIMARY KEY, uid INTEGER, nid INTEGER, active INTEGER, n_user TEXT, n_pass TEXT, comp_creator INTEGER);
CREATE TABLE user_account (id INTEGER PRIMARY KEY, username TEXT, password TEXT, name TEXT, email TEXT);
CREATE TABLE report (id INTEGER PRIMARY KEY, unid INTEGER, c_name TEXT, date DATETIME, price DOUBLE, clicks TEXT);

INSERT INTO timer (ID, [interval], Version) VALUES (1, 3600000, '1.0');
INSERT INTO network (nid, networkname, site) VALUES
  (1, 'CPA Empire', 'http://www.cpaempire.com/'),
  (2, 'NeverBlue', 'http://www.neverblueads.com/'),
  (3, 'MarketLeverage', 'http://marketleverage.com/'),
  (4, 'Google AdWords', 'https://adwords.google.com/'),
  (5, 'Google AdSense', 'https://www.google.com/adsense/'),
  (6, 'Yahoo', 'https://login31.marketingsolutions.yahoo.com/'),
  (7, 'MSN', 'https://adcenter.microsoft.com/'),
  (8, 'PrimaryAds US', 'http://www.primaryads.com/login.aspx');
