-- ins_NotificationQueue: queues captured data (XML) for a setting's summary of one frequency window.
CREATE OR REPLACE PROCEDURE dbo.ins_notificationqueue(
    p_notificationguid uuid DEFAULT NULL,
    p_serializeddata xml DEFAULT NULL,
    p_capturetimestamp timestamp DEFAULT NULL,
    p_frequencystartutctimestamp timestamp DEFAULT NULL,
    p_frequencyendutctimestamp timestamp DEFAULT NULL,
    p_frequencystartlocaltimestamp timestamp DEFAULT NULL,
    p_frequencyendlocaltimestamp timestamp DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  INSERT INTO dbo.notificationqueue (notificationguid, serializeddata, capturetimestamp, frequencystartutctimestamp,
      frequencyendutctimestamp, frequencystartlocaltimestamp, frequencyendlocaltimestamp)
  VALUES (p_notificationguid, p_serializeddata, coalesce(p_capturetimestamp, timezone('UTC', now())), p_frequencystartutctimestamp,
      p_frequencyendutctimestamp, p_frequencystartlocaltimestamp, p_frequencyendlocaltimestamp);
END $$;
