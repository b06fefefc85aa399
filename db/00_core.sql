-- 框架核心：用户权限、单据编号规则、会计期间、产值项目
CREATE TABLE Gy_UserRight (
  HUserName VARCHAR(50) NOT NULL,
  HRightName VARCHAR(100) NOT NULL,
  PRIMARY KEY (HUserName, HRightName)
);

CREATE TABLE Xt_BillCodeRule (
  HBillType VARCHAR(20) NOT NULL PRIMARY KEY,
  HBillName VARCHAR(50) NOT NULL,
  HPrefix VARCHAR(20) NOT NULL,
  HLength INT NOT NULL DEFAULT 6,
  HCurNo BIGINT NOT NULL DEFAULT 0
);

CREATE TABLE Gy_Period (
  HYear INT NOT NULL,
  HPeriod INT NOT NULL,
  HBeginDate DATE NOT NULL,
  HEndDate DATE NOT NULL,
  HCloseFlag TINYINT NOT NULL DEFAULT 0,
  PRIMARY KEY (HYear, HPeriod)
);

CREATE TABLE Gy_Value (
  HItemID BIGINT NOT NULL PRIMARY KEY,
  HNumber VARCHAR(50) NOT NULL,
  HName VARCHAR(100) NOT NULL
);

INSERT INTO Xt_BillCodeRule (HBillType, HBillName, HPrefix) VALUES
('1400','销售合同','XSHT'),('1401','销售订单','XSDD'),('1402','发货通知单','FHTZ'),('1403','退货通知单','THTZ'),
('1404','销售发票','XSFP'),('1406','销售专用发票','ZYFP'),('1409','客户状态变更单','KHZT'),('1413','客户信用额度申请单','KHXY'),
('1414','月度人均产值表','RJCZ'),('1415','销售计划','XSJH'),('1416','销售计划执行','JHZX'),('4510','销售订单评审','DDPS');

-- 2020 至 2030 年的会计期间（自然月），均未结账
INSERT INTO Gy_Period (HYear, HPeriod, HBeginDate, HEndDate)
WITH RECURSIVE m(d) AS (SELECT DATE '2020-01-01' UNION ALL SELECT d + INTERVAL 1 MONTH FROM m WHERE d < DATE '2030-12-01')
SELECT YEAR(d), MONTH(d), d, LAST_DAY(d) FROM m;

INSERT INTO Gy_Value (HItemID, HNumber, HName) VALUES (1,'01','机加工'),(2,'02','装配'),(3,'03','制造一部'),(4,'04','制造三部');

-- 运行本模块的用户 admin 拥有本模块全部权限
INSERT INTO Gy_UserRight (HUserName, HRightName) VALUES
('admin','K3_SeOrderBill_CheckExtend'),('admin','K3_SeOrderBill_CheckExtend_Check'),('admin','K3_SeOrderBill_CheckExtend_Close'),('admin','K3_SeOrderBill_CheckExtend_Delete'),('admin','K3_SeOrderBill_CheckExtend_Edit'),('admin','Xs_ContractBill'),('admin','Xs_ContractBill_Check'),('admin','Xs_ContractBill_Close'),('admin','Xs_ContractBill_Delete'),('admin','Xs_ContractBill_Edit'),('admin','Xs_ContractBill_Money'),('admin','Xs_ContractBill_Qty'),('admin','Xs_CusRatingChangeBill'),('admin','Xs_CusRatingChangeBill_Check'),('admin','Xs_CusRatingChangeBill_Close'),('admin','Xs_CusRatingChangeBill_Delete'),('admin','Xs_CusRatingChangeBill_Edit'),('admin','Xs_CusStatusChangeBill'),('admin','Xs_CusStatusChangeBill_Check'),('admin','Xs_CusStatusChangeBill_Close'),('admin','Xs_CusStatusChangeBill_Delete'),('admin','Xs_CusStatusChangeBill_Edit'),('admin','Xs_InvoiceBill'),('admin','Xs_InvoiceBill_Check'),('admin','Xs_InvoiceBill_Close'),('admin','Xs_InvoiceBill_Delete'),('admin','Xs_InvoiceBill_Edit'),('admin','Xs_InvoiceBill_LastCheck'),('admin','Xs_InvoiceBill_Money'),('admin','Xs_InvoiceBill_Qty'),('admin','Xs_InvoiceSpecBill'),('admin','Xs_InvoiceSpecBill_Check'),('admin','Xs_InvoiceSpecBill_Close'),('admin','Xs_InvoiceSpecBill_Delete'),('admin','Xs_InvoiceSpecBill_Edit'),('admin','Xs_InvoiceSpecBill_LastCheck'),('admin','Xs_InvoiceSpecBill_Money'),('admin','Xs_InvoiceSpecBill_Qty'),('admin','Xs_MonthAvgValueBill'),('admin','Xs_MonthAvgValueBill_Check'),('admin','Xs_MonthAvgValueBill_Close'),('admin','Xs_MonthAvgValueBill_Delete'),('admin','Xs_MonthAvgValueBill_Edit'),('admin','Xs_MonthAvgValueBill_Money'),('admin','Xs_MonthAvgValueBill_Qty'),('admin','Xs_SeOrderBill'),('admin','Xs_SeOrderBill_Check'),('admin','Xs_SeOrderBill_Close'),('admin','Xs_SeOrderBill_Delete'),('admin','Xs_SeOrderBill_Edit'),('admin','Xs_SeOrderBill_K3'),('admin','Xs_SeOrderBill_K3_Check'),('admin','Xs_SeOrderBill_K3_Close'),('admin','Xs_SeOrderBill_K3_Delete'),('admin','Xs_SeOrderBill_K3_Edit'),('admin','Xs_SeOrderBill_LastCheck'),('admin','Xs_SeOrderBill_Money'),('admin','Xs_SeOrderBill_Qty'),('admin','Xs_SeOutStockBackBill'),('admin','Xs_SeOutStockBackBill_Check'),('admin','Xs_SeOutStockBackBill_Close'),('admin','Xs_SeOutStockBackBill_Delete'),('admin','Xs_SeOutStockBackBill_Edit'),('admin','Xs_SeOutStockBackBill_LastCheck'),('admin','Xs_SeOutStockBackBill_Money'),('admin','Xs_SeOutStockBackBill_Qty'),('admin','Xs_SeOutStockBill'),('admin','Xs_SeOutStockBill_Check'),('admin','Xs_SeOutStockBill_Close'),('admin','Xs_SeOutStockBill_Delete'),('admin','Xs_SeOutStockBill_Edit'),('admin','Xs_SeOutStockBill_LastCheck'),('admin','Xs_SeOutStockBill_Money'),('admin','Xs_SeOutStockBill_Qty'),('admin','Xs_SellPlanBill'),('admin','Xs_SellPlanBill_Check'),('admin','Xs_SellPlanBill_Close'),('admin','Xs_SellPlanBill_Delete'),('admin','Xs_SellPlanBill_Edit'),('admin','Xs_SellPlanBill_Money'),('admin','Xs_SellPlanBill_Qty'),('admin','Xs_SellPlanExecuteBill'),('admin','Xs_SellPlanExecuteBill_Check'),('admin','Xs_SellPlanExecuteBill_Close'),('admin','Xs_SellPlanExecuteBill_Delete'),('admin','Xs_SellPlanExecuteBill_Edit'),('admin','Xs_SellPlanExecuteBill_Money'),('admin','Xs_SellPlanExecuteBill_Qty');
