-- del_NotificationQueue: removes the queued data of one setting's window once its summary is sent.
CREATE OR REPLACE PROCEDURE dbo.del_notificationqueue(
    p_notificationguid uuid DEFAULT NULL,
    p_frequencystartutctimestamp timestamp DEFAULT NULL,
    p_frequencyendutctimestamp timestamp DEFAULT NULL,
    p_frequencystartlocaltimestamp timestamp DEFAULT NULL,
    p_frequencyendlocaltimestamp timestamp DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  DELETE FROM dbo.notificationqueue
  WHERE notificationguid = p_notificationguid
    AND frequencystartutctimestamp = p_frequencystartutctimestamp AND frequencyendutctimestamp = p_frequencyendutctimestamp
    AND frequencystartlocaltimestamp = p_frequencystartlocaltimestamp AND frequencyendlocaltimestamp = p_frequencyendlocaltimestamp;
END $$;
