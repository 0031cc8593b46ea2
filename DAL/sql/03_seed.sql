INSERT INTO O_E_Log1 (id, _password, Type, name, Status) VALUES ('admin', 'admin123', 'admin', 'Admin', 'Y');
-- No page fills the question types, and a question can't be saved without one.
INSERT INTO questiontype (questiontype) VALUES ('Objective');
