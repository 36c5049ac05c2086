-- ins_ContactNewMessage: stores a contact-form message (department, name, e-mail, message, subject data).
CREATE OR REPLACE PROCEDURE dbo.ins_contactnewmessage(
    p_department varchar(200) DEFAULT NULL,
    p_name varchar(200) DEFAULT NULL,
    p_email varchar(200) DEFAULT NULL,
    p_message varchar(2048) DEFAULT NULL,
    p_subdata varchar(100) DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  INSERT INTO dbo.contactmessage (department, name, email, message, subdata)
  VALUES (p_department, p_name, p_email, p_message, p_subdata);
END $$;
