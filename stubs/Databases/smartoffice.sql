-- Stand-in for an access controller's database, the source FetchControllerLogsPage.aspx reads (that program is not here):
-- the table and columns the page's code reads, no rows. Rows are put in by hand (or by the controller's software).

CREATE TABLE acc_monitor_log (
    time DATETIME,
    pin VARCHAR(50),
    state INT,
    event_point_name VARCHAR(255)
);
