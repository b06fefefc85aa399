-- K3 销售订单（单据类型 81）与销售订单评审（4510）：表、K3 单据编号、列表视图、评审详情过程
-- 可重复执行

-- K3 的单据编号表：每种单据类型一行，当前号 FCurNo
DROP TABLE IF EXISTS ICBillNo;
CREATE TABLE ICBillNo (
  FBillID INT NOT NULL PRIMARY KEY,
  FBillName VARCHAR(50) NOT NULL,
  FPreLetter VARCHAR(20) NOT NULL,
  FLength INT NOT NULL DEFAULT 6,
  FCurNo BIGINT NOT NULL DEFAULT 0
);
INSERT INTO ICBillNo (FBillID, FBillName, FPreLetter, FCurNo) VALUES (81,'销售订单','SEORD',1);

-- K3 销售订单：表头与表体（列名与模型字段同名，见 DBUtility.ClsXt_BaseBill）
DROP TABLE IF EXISTS Xs_SeOrderBill_K3Sub;
DROP TABLE IF EXISTS Xs_SeOrderBill_K3Main;
-- 表头与销售订单（1401）相同（模型也同用 Model.ClsXs_SeOrderBillMain；K3 订单不填销售方式）
CREATE TABLE Xs_SeOrderBill_K3Main LIKE Xs_SeOrderBillMain;
-- 表体：比销售订单多含税单价；交期确认人与确认日期由列表的【确认】【更改】写入（ConFirmBill）；没有关联与行关闭
CREATE TABLE Xs_SeOrderBill_K3Sub LIKE Xs_SeOrderBillSub;
ALTER TABLE Xs_SeOrderBill_K3Sub DROP COLUMN HRelationQty, DROP COLUMN HRelationMoney, DROP COLUMN HCloseMan, DROP COLUMN HEntryCloseDate,
  DROP COLUMN HCloseType, DROP COLUMN HlineTotalBB,
  ADD COLUMN HTaxPrice DOUBLE NOT NULL DEFAULT 0, ADD COLUMN HConfirmMan VARCHAR(50) NOT NULL DEFAULT '', ADD COLUMN HConfirmDate VARCHAR(30) NOT NULL DEFAULT '';

-- 销售订单评审：每张 K3 销售订单（HInterID）一条，HItemID 为评审记录的内码
-- 五项审核：资料 HData、超额 HOverRate、产能 HProdAbility、成本 HCost、账龄 HAccAge；退回 HBacker/HBackDate
DROP TABLE IF EXISTS K3_SeOrderBill_CheckExtend;
CREATE TABLE K3_SeOrderBill_CheckExtend (
  HItemID BIGINT AUTO_INCREMENT PRIMARY KEY,
  HInterID BIGINT NOT NULL UNIQUE,
  HBillNo VARCHAR(50) NOT NULL DEFAULT '', HCusID BIGINT NOT NULL DEFAULT 0, HCusNumber VARCHAR(50) NOT NULL DEFAULT '',
  HStatus INT NOT NULL DEFAULT 1,
  HDataChecker VARCHAR(50) NOT NULL DEFAULT '', HDataCheckDate VARCHAR(30) NOT NULL DEFAULT '', HDataCheckNote VARCHAR(200) NOT NULL DEFAULT '',
  HOverRateChecker VARCHAR(50) NOT NULL DEFAULT '', HOverRateCheckDate VARCHAR(30) NOT NULL DEFAULT '', HOverRateCheckNote VARCHAR(200) NOT NULL DEFAULT '',
  HProdAbilityChecker VARCHAR(50) NOT NULL DEFAULT '', HProdAbilityCheckDate VARCHAR(30) NOT NULL DEFAULT '', HProdAbilityCheckNote VARCHAR(200) NOT NULL DEFAULT '',
  HCostChecker VARCHAR(50) NOT NULL DEFAULT '', HCostCheckDate VARCHAR(30) NOT NULL DEFAULT '', HCostCheckNote VARCHAR(200) NOT NULL DEFAULT '',
  HAccAgeChecker VARCHAR(50) NOT NULL DEFAULT '', HAccAgeCheckDate VARCHAR(30) NOT NULL DEFAULT '', HAccAgeCheckNote VARCHAR(200) NOT NULL DEFAULT '',
  HBacker VARCHAR(50) NOT NULL DEFAULT '', HBackDate DATETIME NULL,
  HDeleteMan VARCHAR(50) NOT NULL DEFAULT '', HDeleteDate VARCHAR(30) NOT NULL DEFAULT ''
);

-- 起始数据：一张已审核的 K3 销售订单（两行），供列表与评审使用
INSERT INTO Xs_SeOrderBill_K3Main (HInterID, HBillNo, HDate, HMaker, HMakeDate, HChecker, HCheckDate, HBillStatus,
  HCusID, HDeptID, HEmpID, HMangerID, HCurID, HExRate, HAddress, HExplanation) VALUES
  (1,'SEORD000001','2026-06-25','admin','2026-06-25 09:00:00','admin','2026-06-25 10:00:00',2,1,1,1,2,1,1,'上海市浦东新区','常规订货');
INSERT INTO Xs_SeOrderBill_K3Sub (HInterID, HEntryID, HMaterID, HUnitID, HQty, HPrice, HTaxPrice, HMoney, HTaxRate, HTaxMoney, HlineTotal, HDate) VALUES
  (1,1,1,1,100,120,140.4,12000,17,2040,14040,'2026-07-20'),(1,2,4,2,20,88,102.96,1760,17,299.2,2059.2,'2026-07-30');

-- K3 取单据号：IsSave=1 时取号并使当前号加一，0 时只看下一个号；返回一行一列
DROP PROCEDURE IF EXISTS HX_GetICBillNo;
DELIMITER //
CREATE PROCEDURE HX_GetICBillNo(IN IsSave INT, IN FBillType INT)
BEGIN
  IF IsSave = 1 THEN
    UPDATE ICBillNo SET FCurNo = LAST_INSERT_ID(FCurNo + 1) WHERE FBillID = FBillType;
    SELECT CONCAT(FPreLetter, LPAD(LAST_INSERT_ID(), FLength, '0')) AS FBillNo FROM ICBillNo WHERE FBillID = FBillType;
  ELSE
    SELECT CONCAT(FPreLetter, LPAD(FCurNo + 1, FLength, '0')) AS FBillNo FROM ICBillNo WHERE FBillID = FBillType;
  END IF;
END //
DELIMITER ;

-- K3 销售订单列表：每个订单行一行
CREATE OR REPLACE VIEW h_v_Xs_SeOrderBillList_K3 AS
SELECT m.HInterID AS hmainid, s.HEntryID AS hsubid, '81' AS 单据类型, m.HBillNo AS 单据号, m.HDate AS 日期,
  m.HCusID, IFNULL(c.HNumber,'') AS 客户代码, IFNULL(c.HName,'') AS 客户,
  IFNULL(d.HName,'') AS 部门, IFNULL(e.HName,'') AS 业务员, IFNULL(g.HName,'') AS 主管,
  IFNULL(r.HName,'') AS 币别, m.HExRate AS 汇率, m.HAddress AS 交货地址, m.HExplanation AS 摘要,
  s.HMaterID, IFNULL(t.HNumber,'') AS 物料代码, IFNULL(t.HName,'') AS 物料名称, IFNULL(t.HModel,'') AS 规格型号,
  IFNULL(u.HName,'') AS 计量单位, s.HQty AS 数量, s.HPrice AS 单价, s.HTaxPrice AS 含税单价, s.HMoney AS 金额,
  s.HTaxRate AS 税率, s.HTaxMoney AS 税额, s.HlineTotal AS 价税合计, s.HDate AS 交货日期,
  s.HConfirmMan AS 确认人, s.HConfirmDate AS 确认日期, s.HRemark AS 表体备注,
  m.HMaker AS 制单人, m.HMakeDate AS 制单日期, m.HChecker AS 审核人, m.HCheckDate AS 审核日期,
  m.HCloseMan AS 关闭人, m.HCloseDate AS 关闭日期, m.HDeleteMan AS 作废人, m.HDeleteDate AS 作废日期,
  CASE WHEN m.HChecker<>'' THEN '审核' ELSE '' END AS 审核状态,
  CASE WHEN m.HCloseMan<>'' THEN '是' ELSE '' END AS 关闭状态,
  CASE WHEN m.HDeleteMan<>'' THEN '是' ELSE '' END AS 作废状态
FROM Xs_SeOrderBill_K3Main m
JOIN Xs_SeOrderBill_K3Sub s ON s.HInterID=m.HInterID
LEFT JOIN Gy_Customer c ON c.HItemID=m.HCusID
LEFT JOIN Gy_Department d ON d.HItemID=m.HDeptID
LEFT JOIN Gy_Employee e ON e.HItemID=m.HEmpID
LEFT JOIN Gy_Employee g ON g.HItemID=m.HMangerID
LEFT JOIN Gy_Currency r ON r.HItemID=m.HCurID
LEFT JOIN Gy_Material t ON t.HItemID=s.HMaterID
LEFT JOIN Gy_Unit u ON u.HItemID=s.HUnitID;

-- 评审账龄详情：客户在订单日期以前的销售出库（应收）按账龄分段
DROP PROCEDURE IF EXISTS h_p_Xs_SeOrderPSZL;
DELIMITER //
CREATE PROCEDURE h_p_Xs_SeOrderPSZL(IN pInterID BIGINT, IN pCusID BIGINT)
BEGIN
  DECLARE dOrder DATE;
  SELECT m.HDate INTO dOrder FROM Xs_SeOrderBill_K3Main m WHERE m.HInterID = pInterID;
  SET dOrder = IFNULL(dOrder, CURDATE());
  SELECT o.HBillNo AS 单据号, o.HDate AS 日期, IFNULL(c.HNumber,'') AS 客户代码, IFNULL(c.HName,'') AS 客户,
    DATEDIFF(dOrder, o.HDate) AS 账龄天数, o.HMoney AS 应收金额,
    CASE WHEN DATEDIFF(dOrder, o.HDate) <= 30 THEN o.HMoney ELSE 0 END AS `30天以内`,
    CASE WHEN DATEDIFF(dOrder, o.HDate) BETWEEN 31 AND 60 THEN o.HMoney ELSE 0 END AS `31至60天`,
    CASE WHEN DATEDIFF(dOrder, o.HDate) BETWEEN 61 AND 90 THEN o.HMoney ELSE 0 END AS `61至90天`,
    CASE WHEN DATEDIFF(dOrder, o.HDate) > 90 THEN o.HMoney ELSE 0 END AS `90天以上`
  FROM (SELECT m.HBillNo, m.HDate, m.HCusID, ROUND(SUM(s.HMoney),2) AS HMoney
        FROM Kf_SellOutBillMain m JOIN Kf_SellOutBillSub s ON s.HInterID = m.HInterID
        WHERE m.HCusID = pCusID AND m.HDate <= dOrder
        GROUP BY m.HInterID, m.HBillNo, m.HDate, m.HCusID) o
  LEFT JOIN Gy_Customer c ON c.HItemID = o.HCusID
  ORDER BY o.HDate;
END //
DELIMITER ;

-- 评审资料齐全详情：客户档案各项资料是否已填
DROP PROCEDURE IF EXISTS h_p_Xs_SeOrderPSZiL;
DELIMITER //
CREATE PROCEDURE h_p_Xs_SeOrderPSZiL(IN pCusID BIGINT)
BEGIN
  SELECT i.资料项目, i.资料内容, CASE WHEN i.资料内容 <> '' THEN '是' ELSE '否' END AS 是否齐全
  FROM (SELECT 1 AS n, '客户编码' AS 资料项目, c.HNumber AS 资料内容 FROM Gy_Customer c WHERE c.HItemID = pCusID
        UNION ALL SELECT 2, '客户名称', c.HName FROM Gy_Customer c WHERE c.HItemID = pCusID
        UNION ALL SELECT 3, '地址', c.HAddress FROM Gy_Customer c WHERE c.HItemID = pCusID
        UNION ALL SELECT 4, '区域', IFNULL(r.HName,'') FROM Gy_Customer c LEFT JOIN Gy_Region r ON r.HItemID = c.HRegionID WHERE c.HItemID = pCusID
        UNION ALL SELECT 5, '业务员', IFNULL(e.HName,'') FROM Gy_Customer c LEFT JOIN Gy_Employee e ON e.HItemID = c.HEmpID WHERE c.HItemID = pCusID
        UNION ALL SELECT 6, '信用额度', CASE WHEN c.HCreditLimit > 0 THEN CAST(c.HCreditLimit AS CHAR) ELSE '' END FROM Gy_Customer c WHERE c.HItemID = pCusID) i
  ORDER BY i.n;
END //
DELIMITER ;

-- 评审超额详情：客户的应收余额、其他未关闭的已审核订单、本单金额与信用额度相比
DROP PROCEDURE IF EXISTS h_p_Xs_SeOrderPSChaoE;
DELIMITER //
CREATE PROCEDURE h_p_Xs_SeOrderPSChaoE(IN pInterID BIGINT, IN pCusID BIGINT)
BEGIN
  DECLARE dAR, dOpen, dThis DOUBLE;
  SELECT ROUND(IFNULL(SUM(s.HMoney),0),2) INTO dAR FROM Kf_SellOutBillMain m JOIN Kf_SellOutBillSub s ON s.HInterID = m.HInterID
    WHERE m.HCusID = pCusID;
  SELECT ROUND(IFNULL(SUM(s.HlineTotal),0),2) INTO dOpen FROM Xs_SeOrderBill_K3Main m JOIN Xs_SeOrderBill_K3Sub s ON s.HInterID = m.HInterID
    WHERE m.HCusID = pCusID AND m.HInterID <> pInterID AND m.HChecker <> '' AND m.HCloseMan = '' AND m.HDeleteMan = '';
  SELECT ROUND(IFNULL(SUM(s.HlineTotal),0),2) INTO dThis FROM Xs_SeOrderBill_K3Sub s WHERE s.HInterID = pInterID;
  SELECT c.HNumber AS 客户代码, c.HName AS 客户, c.HCreditLimit AS 信用额度, dAR AS 应收余额, dOpen AS 未关闭订单金额,
    dThis AS 本单金额, ROUND(dAR + dOpen + dThis, 2) AS 占用合计, ROUND(GREATEST(dAR + dOpen + dThis - c.HCreditLimit, 0), 2) AS 超额金额
  FROM Gy_Customer c WHERE c.HItemID = pCusID;
END //
DELIMITER ;
