-- Helper functions shared by the procedure files (db/procedures/*.sql). Loaded by db/load.sh right
-- after db/tables.sql, before the procedures.
--
--  * XmlAttr / XmlCell / XmlCount read the grids the C# sends as XML (@xmlString: DataTable rows,
--    <dtDetails …/> unless the caller names another element). The XPath is made from loop counters
--    and literal names only; no SQL is built.
--  * OpCode reads an operation code; TextDate a date sent as text.
DELIMITER $$

CREATE FUNCTION XmlAttr(x LONGTEXT, el VARCHAR(30), i INT, nm VARCHAR(64), pos INT, how VARCHAR(20)) RETURNS VARCHAR(4000)
    DETERMINISTIC
BEGIN
    -- Attribute nm of the i-th <el> row, else (no such attribute in the row, or nm NULL) its pos-th
    -- attribute; NULL if empty. how: 'raw' the value as stored; 'decode' with the XML entities
    -- (&lt; &gt; &quot; &apos; &amp;) decoded; 'trim' with the surrounding spaces removed.
    DECLARE v VARCHAR(4000);
    IF nm IS NOT NULL AND ExtractValue(x, CONCAT('count(//', el, '[', i, ']/@', nm, ')')) <> '0' THEN
        SET v = ExtractValue(x, CONCAT('//', el, '[', i, ']/@', nm));
    ELSE
        SET v = ExtractValue(x, CONCAT('//', el, '[', i, ']/@*[', pos, ']'));
    END IF;
    IF FIND_IN_SET('decode', how) THEN
        SET v = REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(v, '&lt;', '<'), '&gt;', '>'), '&quot;', '"'), '&apos;', ''''), '&amp;', '&');
    END IF;
    IF FIND_IN_SET('trim', how) THEN
        SET v = TRIM(v);
    END IF;
    RETURN NULLIF(v, '');
END $$

CREATE FUNCTION XmlCell(x LONGTEXT, i INT, k INT) RETURNS VARCHAR(200) DETERMINISTIC
BEGIN
    -- Column k (in the order of the grid's inline schema) of row i of an @xmlString grid
    -- (commonclass.ConvertDataTableToXML), read by the schema's column name (by position when the
    -- XML has no schema); entities decoded. NULL when the value is left out (.NET leaves a NULL value
    -- out). A function, so the saves' rows affected count only their own tables' rows.
    DECLARE a VARCHAR(200);
    DECLARE v VARCHAR(200);
    SET a = ExtractValue(x, CONCAT('//xs:element[@name="dtDetails"]//xs:attribute[', k, ']/@name'));
    IF IFNULL(a, '') = '' THEN
        SET v = NULLIF(ExtractValue(x, CONCAT('//dtDetails[', i, ']/@*[', k, ']')), '');
    ELSE
        SET v = NULLIF(ExtractValue(x, CONCAT('//dtDetails[', i, ']/@', a)), '');
    END IF;
    RETURN REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(v, '&lt;', '<'), '&gt;', '>'), '&quot;', '"'), '&apos;', ''''), '&amp;', '&');
END $$

CREATE FUNCTION XmlCount(x LONGTEXT, el VARCHAR(30)) RETURNS INT
    DETERMINISTIC
BEGIN
    -- The number of <el> rows of an @xmlString grid: 0 for NULL or empty text, NULL when the text is
    -- not well-formed XML.
    IF IFNULL(x, '') = '' THEN RETURN 0; END IF;
    RETURN CAST(ExtractValue(x, CONCAT('count(//', el, ')')) AS UNSIGNED);
END $$

CREATE FUNCTION OpCode(o VARCHAR(20), codes VARCHAR(5)) RETURNS CHAR(1)
    DETERMINISTIC
BEGIN
    -- The operation letter of an operation value (case-insensitive): I (I, INSERT, ADD, NEW, SAVE, 1),
    -- U (U, UPDATE, EDIT, MODIFY, 2), D (D, DELETE, DEL, 3), A (A, APPROVE, 4), R (R, REJECT, 5);
    -- NULL when unknown or when the letter is not one of codes (the letters the caller accepts,
    -- e.g. 'IUDAR' or 'IUD').
    DECLARE op VARCHAR(20) DEFAULT UPPER(TRIM(IFNULL(o, '')));
    DECLARE c CHAR(1) DEFAULT CASE
        WHEN op IN ('I', 'INSERT', 'ADD', 'NEW', 'SAVE', '1') THEN 'I'
        WHEN op IN ('U', 'UPDATE', 'EDIT', 'MODIFY', '2') THEN 'U'
        WHEN op IN ('D', 'DELETE', 'DEL', '3') THEN 'D'
        WHEN op IN ('A', 'APPROVE', '4') THEN 'A'
        WHEN op IN ('R', 'REJECT', '5') THEN 'R'
        ELSE NULL END;
    RETURN IF(LOCATE(c, codes) > 0, c, NULL);
END $$

CREATE FUNCTION TextDate(s VARCHAR(50)) RETURNS DATE
    DETERMINISTIC
BEGIN
    -- A date sent as text: yyyy-MM-dd (with or without a time), dd/MM/yyyy or dd-MM-yyyy; NULL if none.
    DECLARE t VARCHAR(50) DEFAULT TRIM(IFNULL(s, ''));
    IF t = '' THEN RETURN NULL; END IF;
    IF t REGEXP '^[0-9]{4}-[0-9]{1,2}-[0-9]{1,2}' THEN RETURN STR_TO_DATE(LEFT(t, 10), '%Y-%m-%d'); END IF;
    IF t REGEXP '^[0-9]{1,2}/[0-9]{1,2}/[0-9]{4}' THEN RETURN STR_TO_DATE(SUBSTRING_INDEX(t, ' ', 1), '%d/%m/%Y'); END IF;
    IF t REGEXP '^[0-9]{1,2}-[0-9]{1,2}-[0-9]{4}' THEN RETURN STR_TO_DATE(SUBSTRING_INDEX(t, ' ', 1), '%d-%m-%Y'); END IF;
    RETURN NULL;
END $$

DELIMITER ;
