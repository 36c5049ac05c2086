-- sel_NotificationQueue: claims the oldest unclaimed queued window whose end, shifted by @FrequencyEndOffset
-- minutes, has passed (UTC): returns its setting guid and window, then the queued data of that window.
CREATE OR REPLACE PROCEDURE dbo.sel_notificationqueue(
    p_frequencyendoffset int DEFAULT 0,
    INOUT rs_header refcursor DEFAULT NULL,
    INOUT rs_data refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
DECLARE
  q dbo.notificationqueue%ROWTYPE;
BEGIN
  SELECT * INTO q FROM dbo.notificationqueue
  WHERE processingtimestamp IS NULL
    AND frequencyendutctimestamp + make_interval(mins => coalesce(p_frequencyendoffset, 0)) <= timezone('UTC', now())
  ORDER BY frequencyendutctimestamp, id
  LIMIT 1 FOR UPDATE SKIP LOCKED;

  IF FOUND THEN
    UPDATE dbo.notificationqueue SET processingtimestamp = timezone('UTC', now())
    WHERE notificationguid = q.notificationguid AND processingtimestamp IS NULL
      AND frequencystartutctimestamp = q.frequencystartutctimestamp AND frequencyendutctimestamp = q.frequencyendutctimestamp
      AND frequencystartlocaltimestamp = q.frequencystartlocaltimestamp AND frequencyendlocaltimestamp = q.frequencyendlocaltimestamp;
  END IF;

  OPEN rs_header FOR
    SELECT q.notificationguid AS "NotificationGuid", q.frequencystartutctimestamp AS "FrequencyStartUtcTimestamp",
           q.frequencyendutctimestamp AS "FrequencyEndUtcTimestamp", q.frequencystartlocaltimestamp AS "FrequencyStartLocalTimestamp",
           q.frequencyendlocaltimestamp AS "FrequencyEndLocalTimestamp"
    WHERE q.id IS NOT NULL;
  OPEN rs_data FOR
    SELECT d.serializeddata::text AS "SerializedData" FROM dbo.notificationqueue d
    WHERE d.notificationguid = q.notificationguid
      AND d.frequencystartutctimestamp = q.frequencystartutctimestamp AND d.frequencyendutctimestamp = q.frequencyendutctimestamp
      AND d.frequencystartlocaltimestamp = q.frequencystartlocaltimestamp AND d.frequencyendlocaltimestamp = q.frequencyendlocaltimestamp
    ORDER BY d.capturetimestamp, d.id;
END $$;
