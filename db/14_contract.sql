-- 销售合同（单据类型 1400）：列表视图，执行情况报表，一张示例合同
-- 可重复执行

-- 销售合同列表：每个合同行一行
CREATE OR REPLACE VIEW h_v_Xs_ContractBillList AS
SELECT m.HInterID AS hmainid, s.HEntryID AS hsubid, '1400' AS 单据类型, m.HBillNo AS 单据号, m.HDate AS 日期,
  m.HContractName AS 合同名称, m.HContractDate AS 合同日期,
  m.HCusID, IFNULL(c.HNumber,'') AS 客户代码, IFNULL(c.HName,'') AS 客户,
  m.HDeptID, IFNULL(d.HNumber,'') AS 部门代码, IFNULL(d.HName,'') AS 部门,
  m.HEmpID, IFNULL(e.HNumber,'') AS 业务员代码, IFNULL(e.HName,'') AS 业务员,
  m.HCurID, IFNULL(r.HNumber,'') AS 币别代码, IFNULL(r.HName,'') AS 币别, m.HExRate AS 汇率, m.HSSID, IFNULL(ss.HName,'') AS 结算方式,
  m.HAddress AS 交货地址, m.HExplanation AS 摘要, m.HInnerBillNo AS 内部单号, m.HRemark AS 表头备注,
  s.HMaterID AS hmaterid, IFNULL(t.HNumber,'') AS 物料代码, IFNULL(t.HName,'') AS 物料名称, IFNULL(t.HModel,'') AS 规格型号,
  s.HUnitID, IFNULL(u.HNumber,'') AS 计量单位代码, IFNULL(u.HName,'') AS 计量单位,
  s.HQty AS 数量, s.HPrice AS 单价, s.HMoney AS 金额, s.HTaxRate AS 税率, s.HTaxMoney AS 税额, s.HlineTotal AS 价税合计,
  s.HRemark AS 表体备注,
  m.HMaker AS 制单人, m.HMakeDate AS 制单日期, m.HChecker AS 审核人, m.HCheckDate AS 审核日期,
  m.HCloseMan AS 关闭人, m.HCloseDate AS 关闭日期, m.HDeleteMan AS 作废人, m.HDeleteDate AS 作废日期,
  CASE WHEN m.HChecker<>'' THEN '审核' ELSE '' END AS 审核状态,
  CASE WHEN m.HCloseMan<>'' THEN '是' ELSE '' END AS 关闭状态,
  CASE WHEN m.HDeleteMan<>'' THEN '是' ELSE '' END AS 作废状态
FROM Xs_ContractBillMain m
JOIN Xs_ContractBillSub s ON s.HInterID=m.HInterID
LEFT JOIN Gy_Customer c ON c.HItemID=m.HCusID
LEFT JOIN Gy_Department d ON d.HItemID=m.HDeptID
LEFT JOIN Gy_Employee e ON e.HItemID=m.HEmpID
LEFT JOIN Gy_Currency r ON r.HItemID=m.HCurID
LEFT JOIN Gy_SettleStyle ss ON ss.HItemID=m.HSSID
LEFT JOIN Gy_Material t ON t.HItemID=s.HMaterID
LEFT JOIN Gy_Unit u ON u.HItemID=s.HUnitID;

-- 销售合同执行情况：列表视图中每个未作废合同行，对照同一客户、同一物料自合同日期（单据日期）起未作废的
-- 销售订单、发货通知单、销售发票（普通与专用）的数量与金额，及未完成部分
-- 参数：日期起止（合同单据日期），物料、客户、业务员的代码范围，合同名称（包含即可），币别、部门的代码范围（空为不限），
-- 末一参数调用方固定传 3（不用）
DROP PROCEDURE IF EXISTS h_p_Xs_ContractReport;
DELIMITER //
CREATE PROCEDURE h_p_Xs_ContractReport(
  IN HBDate DATE, IN HEDate DATE, IN HBMater VARCHAR(50), IN HEMater VARCHAR(50), IN HBCus VARCHAR(50), IN HECus VARCHAR(50),
  IN HBEmp VARCHAR(50), IN HEEmp VARCHAR(50), IN HContractName VARCHAR(200), IN HBCur VARCHAR(50), IN HECur VARCHAR(50),
  IN HBDept VARCHAR(50), IN HEDept VARCHAR(50), IN HFlag INT)
BEGIN
  -- 未作废的订单、发货通知单、销售发票（普通与专用）行：1 订货，2 发货，3 开票
  DROP TEMPORARY TABLE IF EXISTS t_ContractExec;
  CREATE TEMPORARY TABLE t_ContractExec AS
    SELECT 1 AS HKind, om.HCusID, om.HDate, os.HMaterID, os.HQty, os.HlineTotal FROM Xs_SeOrderBillSub os
      JOIN Xs_SeOrderBillMain om ON om.HInterID=os.HInterID WHERE om.HDeleteMan=''
    UNION ALL
    SELECT 2, fm.HCusID, fm.HDate, fs.HMaterID, fs.HQty, 0 FROM Xs_SeOutStockBillSub fs
      JOIN Xs_SeOutStockBillMain fm ON fm.HInterID=fs.HInterID WHERE fm.HDeleteMan=''
    UNION ALL
    SELECT 3, im.HCusID, im.HDate, isb.HMaterID, isb.HQty, isb.HlineTotal FROM Xs_InvoiceBillSub isb
      JOIN Xs_InvoiceBillMain im ON im.HInterID=isb.HInterID WHERE im.HDeleteMan=''
    UNION ALL
    SELECT 3, im.HCusID, im.HDate, isb.HMaterID, isb.HQty, isb.HlineTotal FROM Xs_InvoiceSpecBillSub isb
      JOIN Xs_InvoiceSpecBillMain im ON im.HInterID=isb.HInterID WHERE im.HDeleteMan='';
  SELECT x.*, x.合同数量-x.订货数量 AS 未订货数量, x.合同数量-x.发货数量 AS 未发货数量,
    x.合同数量-x.开票数量 AS 未开票数量, x.合同金额-x.开票金额 AS 未开票金额
  FROM (
    SELECT v.hmainid, v.hsubid, v.单据号, v.日期, v.合同名称, v.合同日期, v.客户, v.业务员, v.部门, v.币别,
      v.物料代码, v.物料名称, v.规格型号, v.计量单位, v.数量 AS 合同数量, v.单价, v.价税合计 AS 合同金额,
      IFNULL(SUM(CASE WHEN ex.HKind=1 THEN ex.HQty END),0) AS 订货数量,
      ROUND(IFNULL(SUM(CASE WHEN ex.HKind=1 THEN ex.HlineTotal END),0),2) AS 订货金额,
      IFNULL(SUM(CASE WHEN ex.HKind=2 THEN ex.HQty END),0) AS 发货数量,
      IFNULL(SUM(CASE WHEN ex.HKind=3 THEN ex.HQty END),0) AS 开票数量,
      ROUND(IFNULL(SUM(CASE WHEN ex.HKind=3 THEN ex.HlineTotal END),0),2) AS 开票金额
    FROM h_v_Xs_ContractBillList v
    LEFT JOIN t_ContractExec ex ON ex.HCusID=v.HCusID AND ex.HMaterID=v.hmaterid AND ex.HDate>=v.日期
    WHERE v.作废人='' AND v.日期 BETWEEN HBDate AND HEDate
      AND (HBMater='' OR v.物料代码>=HBMater) AND (HEMater='' OR v.物料代码<=HEMater)
      AND (HBCus='' OR v.客户代码>=HBCus) AND (HECus='' OR v.客户代码<=HECus)
      AND (HBEmp='' OR v.业务员代码>=HBEmp) AND (HEEmp='' OR v.业务员代码<=HEEmp)
      AND (HContractName='' OR v.合同名称 LIKE CONCAT('%',HContractName,'%'))
      AND (HBCur='' OR v.币别代码>=HBCur) AND (HECur='' OR v.币别代码<=HECur)
      AND (HBDept='' OR v.部门代码>=HBDept) AND (HEDept='' OR v.部门代码<=HEDept)
    GROUP BY v.hmainid, v.hsubid
  ) x
  ORDER BY x.单据号, x.hsubid;
  DROP TEMPORARY TABLE t_ContractExec;
END //
DELIMITER ;

-- 示例合同（两行物料、一行收款计划），供列表与报表在空库上有内容可看
DELETE s FROM Xs_ContractBillSub s JOIN Xs_ContractBillMain m ON m.HInterID=s.HInterID WHERE m.HBillNo='XSHT-DEMO01';
DELETE s FROM Xs_ContractBillScheme s JOIN Xs_ContractBillMain m ON m.HInterID=s.HInterID WHERE m.HBillNo='XSHT-DEMO01';
DELETE FROM Xs_ContractBillMain WHERE HBillNo='XSHT-DEMO01';
INSERT INTO Xs_ContractBillMain (HBillNo, HDate, HYear, HPeriod, HMaker, HMakeDate, HCusID, HDeptID, HEmpID, HCurID, HSSID, HExRate,
  HAddress, HContractName, HContractDate)
VALUES ('XSHT-DEMO01', '2026-12-01', 2026, 12, 'admin', '2026-12-01 09:00:00', 1, 1, 1, 1, 2, 1,
  '上海市浦东新区', '2027年度阀门供货合同', '2026-12-01');
SET @id = LAST_INSERT_ID();
INSERT INTO Xs_ContractBillSub (HInterID, HEntryID, HMaterID, HUnitID, HQty, HPrice, HMoney, HTaxRate, HTaxMoney, HlineTotal) VALUES
  (@id, 1, 1, 1, 100, 120, 12000, 13, 1560, 13560),
  (@id, 2, 2, 1, 50, 260, 13000, 13, 1690, 14690);
INSERT INTO Xs_ContractBillScheme (HInterID, HEntryID, HDate, HMoney, HCurID, HExRate, HRemark) VALUES
  (@id, 1, '2027-01-31', 28250, 1, 1, '全额收款');
