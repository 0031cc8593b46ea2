INSERT INTO O_E_Log1 (id, _password, Type, name, Status) VALUES ('admin', 'admin123', 'admin', 'Admin', 'Y');
