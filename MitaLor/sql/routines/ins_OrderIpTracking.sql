-- ins_OrderIpTracking: records the buyer's IP address on the order.
CREATE OR REPLACE PROCEDURE dbo.ins_orderiptracking(
    p_orderid int,
    p_ipaddress varchar(15) DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.orders SET ipaddress = p_ipaddress WHERE idorder = p_orderid;
END $$;
