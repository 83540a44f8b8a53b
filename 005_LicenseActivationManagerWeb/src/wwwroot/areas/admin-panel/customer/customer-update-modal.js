// Modal form of CustomerController.Update.
$(function () {
    LAM.modalForm('#customer-update-modal', {
        load: '/AdminPanel/Customer/Update',
        submit: '/AdminPanel/Customer/Update',
        table: CUSTOMER_TABLE
    });
});
