PROCEDURE PersonsByAge
SELECT id, name, age FROM persons WHERE age >= @minage AND name LIKE @pattern ORDER BY id;

PROCEDURE AddPerson
INSERT INTO persons(name, age, parent) VALUES (@name, @age, @parent);
SET @newid = last_insert_rowid();
RETURN (SELECT COUNT(*) FROM persons);

PROCEDURE Failing
SELECT missing_column FROM persons;
